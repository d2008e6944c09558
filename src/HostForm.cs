/*
 * The main window: the tree of application namespaces and their objects on the left, and on the
 * right the panel that the selected node's GetHostContext returns. It keeps the settings (Config)
 * and the user assemblies, checks the hosts before the tree is loaded, and offers the commands
 * that the panels and dialogs rely on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DotNetBrowser;
using Soss.Client;

/// <summary>
/// Main window of the browser.
/// </summary>
public sealed class HostForm : Form
{
    /// <summary>
    /// Shared by every HostForm and read through GetUserAssemblies. A loaded file is keyed by its
    /// assembly's FullName, which is the name that OnAssemblyResolve receives. A path whose file is
    /// missing is keyed by the path itself, with a null assembly and MarkedForRemoval set. If two
    /// paths load assemblies with the same FullName, the later path overwrites the earlier entry.
    /// </summary>
    private static Dictionary<string, UserAssembly> userAssemblies = new Dictionary<string, UserAssembly>();

    private Config config;
    private ObjectTreeRootNode rootNode;
    private NavigationHistory history;
    /// <summary>
    /// True only while Back or Forward sets SelectedNode, so that OnAfterSelect does not record
    /// that move in the history a second time.
    /// </summary>
    private bool navigating;

    private System.ComponentModel.IContainer components = null;
    private SplitContainer splitContainer;
    private TreeView treeView;
    private MenuStrip menuStrip;
    private ToolStrip toolStrip;
    private ToolStripButton backButton;
    private ToolStripButton forwardButton;
    private ToolStripMenuItem fileMenu;
    private ToolStripMenuItem refreshMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem editMenu;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem findMenuItem;
    private ToolStripMenuItem deleteMenuItem;
    private ToolStripMenuItem viewMenu;
    private ToolStripMenuItem backMenuItem;
    private ToolStripMenuItem forwardMenuItem;
    public ToolStripMenuItem advancedViewToolStripMenuItem;
    private ToolStripMenuItem toolsMenu;
    private ToolStripMenuItem assembliesMenuItem;
    private ToolStripMenuItem helpMenu;
    private ToolStripMenuItem aboutMenuItem;

    public HostForm()
    {
        // Update paints the splash at once, because the window's message loop is not running yet;
        // the splash stays up until the end of the constructor.
        SplashForm splash = new SplashForm();
        splash.Show();
        splash.Update();

        InitializeComponent();

        // Config is applied only after InitializeComponent, because the settings are written into
        // controls that must already exist.
        config = Config.Load();
        this.Size = new Size(config.WindowWidth, config.WindowHeight);
        this.WindowState = config.WindowState;
        splitContainer.SplitterDistance = config.TreeWidth;
        advancedViewToolStripMenuItem.Checked = config.EnableObjectInspection;

        // Unregistered again in OnFormClosed.
        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        foreach (string path in config.UserAssemblyPaths)
        {
            if (File.Exists(path))
            {
                Assembly assembly = Assembly.LoadFrom(path);
                userAssemblies[assembly.FullName] = new UserAssembly(assembly, path, false);
            }
            else
                userAssemblies[path] = new UserAssembly(null, path, true);
        }

        history = new NavigationHistory(backButton, forwardButton);
        rootNode = new ObjectTreeRootNode(treeView, this);
        // Removed again in OnFormClosed, so the static list of listeners does not keep calling
        // this window.
        AssemblyBrowserForm.AddRefreshListener(OnAssembliesChanged);

        splash.Close();
    }

    public static Dictionary<string, UserAssembly> GetUserAssemblies()
    {
        return userAssemblies;
    }

    /// <summary>
    /// While Find or Assemblies is open, Refresh and Delete are off, so that the nodes they hold
    /// stay in the tree.
    /// </summary>
    public void SetDispatchLock(bool locked)
    {
        // Exit, Copy and Find stay enabled; only the commands that reload or remove nodes are
        // switched off.
        refreshMenuItem.Enabled = !locked;
        deleteMenuItem.Enabled = !locked;
    }

    /// <summary>
    /// Selects the object node of the key; false when the tree has none.
    /// </summary>
    public bool ResolveKeyInTree(StateServerKey key)
    {
        // Namespace nodes are found by the decimal AppId used as the node key; false restricts the
        // search to the root's direct children. Keys are compared by their formatted bytes, so two
        // separate key objects with the same bytes match. For example, an object node holding 0A
        // 1B matches a link key holding 0A 1B.
        foreach (TreeNode ns in rootNode.Nodes.Find(key.AppId.ToString(), false))
        {
            foreach (TreeNode node in ns.Nodes)
            {
                ObjectNode objectNode = node as ObjectNode;
                if (objectNode != null
                    && ObjectNode.FormatBytes(objectNode.GetKey().ToByteArray()) == ObjectNode.FormatBytes(key.ToByteArray()))
                {
                    treeView.SelectedNode = objectNode;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Every node whose text contains the text, in tree order.
    /// </summary>
    public TreeNode[] FindAllNodesWithText(string text)
    {
        List<TreeNode> found = new List<TreeNode>();
        FindNodes(treeView.Nodes, text, found);
        return found.ToArray();
    }

    private static void FindNodes(TreeNodeCollection nodes, string text, List<TreeNode> found)
    {
        foreach (TreeNode node in nodes)
        {
            // The search is case-sensitive and visits a node before its children. An empty text
            // matches every node.
            if (node.Text.Contains(text))
                found.Add(node);
            FindNodes(node.Nodes, text, found);
        }
    }

    private Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
    {
        UserAssembly userAssembly;
        // A name that is not in the dictionary gives null, so the runtime goes on with its normal
        // failure. A missing-file entry holds a null Asm as well.
        return userAssemblies.TryGetValue(e.Name, out userAssembly) ? userAssembly.Asm : null;
    }

    private void OnShown(object sender, EventArgs e)
    {
        // The tree is loaded only when the host check passes; otherwise the window closes right
        // after it first appears.
        if (HostValidator.CheckSossHosts())
            rootNode.LoadObjectsAsync();
        else
            Close();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // When the window is maximized or minimized, RestoreBounds gives the normal-state size, so
        // that is the size saved and reapplied at the next start.
        Size size = this.WindowState == FormWindowState.Normal ? this.Size : this.RestoreBounds.Size;
        config.WindowWidth = size.Width;
        config.WindowHeight = size.Height;
        config.WindowState = this.WindowState;
        config.TreeWidth = splitContainer.SplitterDistance;
        config.EnableObjectInspection = advancedViewToolStripMenuItem.Checked;
        // The saved list is rebuilt from the dictionary, so assemblies added or marked during the
        // session take effect at the next start.
        config.UserAssemblyPaths.Clear();
        foreach (UserAssembly userAssembly in userAssemblies.Values)
        {
            if (!userAssembly.MarkedForRemoval)
                config.UserAssemblyPaths.Add(userAssembly.Path);
        }
        config.Save();
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        AssemblyBrowserForm.RemoveRefreshListener(OnAssembliesChanged);
        AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
        // The panels are shared by all nodes; they outlive this window.
        splitContainer.Panel2.Controls.Clear();
    }

    private void OnAfterSelect(object sender, TreeViewEventArgs e)
    {
        // The move is recorded before the panel is shown; a Back or Forward move skips recording
        // because navigating is true.
        if (!navigating)
            history.Visit(e.Node);
        ShowSelectedNode();
    }

    /// <summary>
    /// Shows the selected node in the panel that it asks for.
    /// </summary>
    private void ShowSelectedNode()
    {
        HostTreeNode node = treeView.SelectedNode as HostTreeNode;
        if (node == null)
            return;

        // Activate runs before GetHostContext so that the node is prepared before its panel is
        // chosen.
        node.Activate();
        IHostContext panel = node.GetHostContext();
        // The panel is swapped only when it differs from the current one, so nodes that share a
        // panel reuse it. ShowNode runs in both cases.
        if (!splitContainer.Panel2.Controls.Contains(panel))
        {
            splitContainer.Panel2.Controls.Clear();
            panel.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(panel);
        }
        panel.ShowNode(node);
        // GetMethod finds the most derived public method. Its DeclaringType is still IHostContext
        // only when the panel type does not override CopySelectedToClipboard, so Copy is enabled
        // just for panels that override it.
        copyMenuItem.Enabled = panel.GetType().GetMethod("CopySelectedToClipboard").DeclaringType != typeof(IHostContext);
    }

    private void OnAssembliesChanged(object sender, EventArgs e)
    {
        // Re-shows the panel so that it reflects assemblies added or removed in the Assemblies
        // window.
        ShowSelectedNode();
    }

    private void refreshMenuItem_Click(object sender, EventArgs e)
    {
        // The history is cleared before the tree is reloaded.
        history.Reset();
        rootNode.LoadObjects();
    }

    private void backMenuItem_Click(object sender, EventArgs e)
    {
        // The button state is the only guard before GoBack or GoForward; the menu shortcut reaches
        // this method even when the button is disabled.
        if (!backButton.Enabled)
            return;
        navigating = true;
        treeView.SelectedNode = history.GoBack();
        navigating = false;
    }

    private void forwardMenuItem_Click(object sender, EventArgs e)
    {
        if (!forwardButton.Enabled)
            return;
        navigating = true;
        treeView.SelectedNode = history.GoForward();
        navigating = false;
    }

    /// <summary>
    /// Panel2 holds at most one control, because ShowSelectedNode clears it before adding a panel.
    /// Controls[0] is therefore the current panel.
    /// </summary>
    private void copyMenuItem_Click(object sender, EventArgs e)
    {
        ((IHostContext)splitContainer.Panel2.Controls[0]).CopySelectedToClipboard();
    }

    private void findMenuItem_Click(object sender, EventArgs e)
    {
        new SearchForm().Show(this);
    }

    private void deleteMenuItem_Click(object sender, EventArgs e)
    {
        // The root's objects are reloaded only when the clear is confirmed. The panel is re-shown
        // in every case, including when nothing was deleted.
        if (treeView.SelectedNode is ObjectNode)
            ((ObjectNode)treeView.SelectedNode).DeleteKey(true);
        else if (treeView.SelectedNode is NamespaceNode)
            ((NamespaceNode)treeView.SelectedNode).ConfirmAndDelete();
        else if (treeView.SelectedNode == rootNode && rootNode.ConfirmAndClearAll())
            rootNode.LoadObjects();
        ShowSelectedNode();
    }

    /// <summary>
    /// CheckOnClick toggles the item; the panel is re-shown so that it can read the new Checked
    /// state. The state is saved to the config on close.
    /// </summary>
    private void advancedViewToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        ShowSelectedNode();
    }

    private void assembliesMenuItem_Click(object sender, EventArgs e)
    {
        new AssemblyBrowserForm().Show(this);
    }

    private void aboutMenuItem_Click(object sender, EventArgs e)
    {
        using (AboutForm about = new AboutForm())
            about.ShowDialog(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a menu item with no image, the given click handler and shortcut; Keys.None means no
    /// shortcut.
    /// </summary>
    private ToolStripMenuItem MenuItem(string text, Keys keys, EventHandler click)
    {
        ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
        item.ShortcutKeys = keys;
        return item;
    }

    /// <summary>
    /// Copy starts disabled until a panel that overrides copying is shown. HideSelection is false
    /// so that the selected node stays highlighted while focus is in a panel or dialog.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.splitContainer = new SplitContainer();
        this.treeView = new TreeView();
        this.menuStrip = new MenuStrip();
        this.toolStrip = new ToolStrip();
        this.backButton = new ToolStripButton("Back", null, this.backMenuItem_Click);
        this.forwardButton = new ToolStripButton("Forward", null, this.forwardMenuItem_Click);
        this.refreshMenuItem = MenuItem("&Refresh", Keys.F5, this.refreshMenuItem_Click);
        this.exitMenuItem = MenuItem("E&xit", Keys.None, delegate { Close(); });
        this.fileMenu = new ToolStripMenuItem("&File", null, this.refreshMenuItem, new ToolStripSeparator(), this.exitMenuItem);
        this.copyMenuItem = MenuItem("&Copy", Keys.Control | Keys.C, this.copyMenuItem_Click);
        this.findMenuItem = MenuItem("&Find...", Keys.Control | Keys.F, this.findMenuItem_Click);
        this.deleteMenuItem = MenuItem("&Delete", Keys.Delete, this.deleteMenuItem_Click);
        this.editMenu = new ToolStripMenuItem("&Edit", null, this.copyMenuItem, this.findMenuItem, this.deleteMenuItem);
        this.backMenuItem = MenuItem("&Back", Keys.Alt | Keys.Left, this.backMenuItem_Click);
        this.forwardMenuItem = MenuItem("&Forward", Keys.Alt | Keys.Right, this.forwardMenuItem_Click);
        this.advancedViewToolStripMenuItem = new ToolStripMenuItem("&Advanced View");
        this.viewMenu = new ToolStripMenuItem("&View", null, this.backMenuItem, this.forwardMenuItem, new ToolStripSeparator(), this.advancedViewToolStripMenuItem);
        this.assembliesMenuItem = MenuItem("&Assemblies...", Keys.None, this.assembliesMenuItem_Click);
        this.toolsMenu = new ToolStripMenuItem("&Tools", null, this.assembliesMenuItem);
        this.aboutMenuItem = MenuItem("&About", Keys.None, this.aboutMenuItem_Click);
        this.helpMenu = new ToolStripMenuItem("&Help", null, this.aboutMenuItem);
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // menuStrip
        // 
        this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.viewMenu,
            this.toolsMenu,
            this.helpMenu});
        this.menuStrip.Name = "menuStrip";
        // 
        // toolStrip
        // 
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.backButton,
            this.forwardButton});
        this.toolStrip.Name = "toolStrip";
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.Enabled = false;
        // 
        // advancedViewToolStripMenuItem
        // 
        this.advancedViewToolStripMenuItem.CheckOnClick = true;
        this.advancedViewToolStripMenuItem.CheckedChanged += new EventHandler(this.advancedViewToolStripMenuItem_CheckedChanged);
        // 
        // splitContainer
        // 
        this.splitContainer.Dock = DockStyle.Fill;
        this.splitContainer.Name = "splitContainer";
        this.splitContainer.Panel1.Controls.Add(this.treeView);
        this.splitContainer.Size = new Size(1024, 590);
        // 
        // treeView
        // 
        this.treeView.Dock = DockStyle.Fill;
        this.treeView.HideSelection = false;
        this.treeView.Name = "treeView";
        this.treeView.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
        // 
        // HostForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(1024, 640);
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.toolStrip);
        this.Controls.Add(this.menuStrip);
        this.MainMenuStrip = this.menuStrip;
        this.Name = "HostForm";
        this.Text = Resources.GetApplicationName();
        this.Shown += new EventHandler(this.OnShown);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
