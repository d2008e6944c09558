/*
 * Builds a tree of stored objects grouped by application id, and a details list for one group.
 * ObjectTreeRootNode queries every key through DataAccessor and creates one NamespaceNode per
 * distinct AppId, looked up with Nodes.Find on the id's string form. Under that group it adds an
 * ObjectNode when the object is available and has metadata, and updates the group's count and
 * total size. Loading runs either inline or in a BackgroundWorker that reports to a
 * ProgressDialog. The root is detached from its TreeView while it is rebuilt and added back
 * afterwards. ObjectListPanel fills a ListView from a group's children, keeps sort state in static
 * fields, and maps item names back to tree nodes to delete or select them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Soss.Client;
using DevExpress.XtraTreeList;

/// <summary>
/// The root node for the tree of State objects.
/// </summary>
public sealed class ObjectTreeRootNode : HostTreeNode
{
    /// <summary>
    /// Static, so every root node shares one panel; GetHostContext creates it on the first call.
    /// </summary>
    private static ObjectInspectorPanel rootPanel;

    /// <summary>
    /// Kept separately because Remove() clears this.TreeView, and the root must be added back to
    /// this same tree after rebuilding.
    /// </summary>
    private TreeView treeview;
    private HostForm mainForm;
    /// <summary>
    /// A new worker is created for each asynchronous load.
    /// </summary>
    private System.ComponentModel.BackgroundWorker worker;
    /// <summary>
    /// Set in LoadObjectsAsync and nulled in RunWorkerCompleted; the progress handler checks for
    /// null, disposal and visibility before using it.
    /// </summary>
    private ProgressDialog progressForm;

    public ObjectTreeRootNode(TreeView treeview, HostForm mainForm)
        : base()
    {
        this.Text = StringResolver.ResolveString(-1925002424);

        this.SelectedImageIndex = 0;

        this.treeview = treeview;
        this.mainForm = mainForm;
    }

    /// <summary>
    /// Rebuilds the whole tree on the calling thread, with no progress or cancellation.
    /// </summary>
    public void LoadObjects()
    {
        // Detaching first means the many node adds below happen off-screen; the remembered tree is
        // used to re-attach at the end.
        if (this.TreeView != null)
        {
            this.treeview = this.TreeView;

            this.Remove();
        }
        
        this.Nodes.Clear();

        QueryResult result = DataAccessor.QueryAllObjects(null);
        NamespaceNode appNode;
        ObjectNode objectNode;
        foreach (StateServerKey key in result)
        {
            // Ids above 268435455 are skipped, so they create neither a group nor a count.
            if (key.AppId > 268435455u)
            {
                // invalid!
                continue;
            }

            appNode = null;

            TreeNode[] tnColl = null;

            // searchAllChildren is false, so only direct groups are searched. For keys with AppIds
            // 7, 7 and 9, this builds two groups, and the second 7 reuses the first group.
            tnColl = this.Nodes.Find(key.AppId.ToString(), false);
            if (tnColl.Length == 0)
            {
                appNode = new NamespaceNode(key.AppId);
                this.Nodes.Add(appNode);
            }
            else
            {
                appNode = tnColl[0] as NamespaceNode;
            }

            objectNode = new ObjectNode(key);

            // Unavailable objects or objects without metadata are neither added nor counted, but a
            // group created for them above stays, possibly empty.
            if (!objectNode.IsUnavailable() && objectNode.GetMetadata() != null)
            {
                appNode.Nodes.Add(objectNode);
                appNode.SetObjectCount(appNode.GetObjectCount() + 1L);
                appNode.SetTotalSize(appNode.GetTotalSize() + objectNode.GetMetadata().ObjectSize);
            }
        }

        // The root is re-added, expanded and selected inside one BeginUpdate/EndUpdate pair, so
        // the tree repaints once.
        this.treeview.BeginUpdate();

        this.treeview.Nodes.Add(this);
        this.Expand();
        this.treeview.SelectedNode = this;

        this.treeview.EndUpdate();
    }

    /// <summary>
    /// Runs the query here, then builds nodes on a worker thread; the tree is shown in
    /// RunWorkerCompleted.
    /// </summary>
    public void LoadObjectsAsync()
    {
        QueryResult data = null;

        if (this.TreeView != null)
        {
            this.treeview = this.TreeView;

            this.Remove();
        }

        this.Nodes.Clear();

        this.worker = new System.ComponentModel.BackgroundWorker();
        
        this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoWork);

        this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.RunWorkerCompleted);

        // BackgroundWorker raises this through the starting thread's synchronization context.
        // Reports are dropped while the dialog is absent or hidden, which is always the case for
        // 500 keys or fewer.
        this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler((s, parg) =>
        {
            if (this.progressForm != null 
				&& (!this.progressForm.Disposing) 
				&& this.progressForm.Visible)
            {
                if (parg != null)
                    this.progressForm.SetProgressValue(parg.ProgressPercentage);
            }
        });

        this.worker.WorkerReportsProgress = true;
        this.worker.WorkerSupportsCancellation = true;


        // Execute query this way, so its synchronous
        try
        {
            // The query itself runs on the calling thread; a StateServerException here reaches the
            // catch below before any worker starts.
            data = DataAccessor.QueryAllObjects(null);

            // The worker is started before the dialog exists, and the query result is passed as
            // e.Argument.
            this.worker.RunWorkerAsync(data);

            this.progressForm = new ProgressDialog(Resources.GetProgressTitle(), Resources.GetProgressMessage());
            
            // Only results of more than 500 keys show the modal dialog: 501 keys show it, 500 do
            // not. ShowDialog blocks until the dialog is closed.
            if (data.Count > 500)
            {
                DialogResult result = this.progressForm.ShowDialog(this.treeview.FindForm());
                if (result == DialogResult.Cancel)
                    this.worker.CancelAsync();                
            }                
        }
        catch (StateServerException)
        {
            // A failed query warns the user and exits the application.
            MessageBox.Show(Resources.GetErrorMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Application.Exit();
        }
    }

    /// <summary>
    /// Closes the dialog and then builds the tree; this runs both after a normal finish and after a
    /// cancellation.
    /// </summary>
    private void RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        this.progressForm.Close();
        // Dispose is called only when the dialog is not modal, which includes the case where it
        // was never shown.
        if (!this.progressForm.Modal)
            this.progressForm.Dispose();
        this.progressForm = null;

        // If DoWork threw, the tree is not re-added, and the user is warned before the application
        // exits.
        if (e.Error != null)
        {
            MessageBox.Show(Resources.GetErrorMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Application.Exit();
            return;
        }
        
        // Reached after cancellation as well, so the partly built tree is shown.
        this.treeview.BeginUpdate();

        this.treeview.Nodes.Add(this);
        this.Expand();
        this.treeview.SelectedNode = this;
        
        this.treeview.EndUpdate();

        if (e.Cancelled)
        {
            MessageBox.Show(this.mainForm, Resources.GetCancelledMessage(), Resources.GetCancelledCaption(), 
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Builds groups and object nodes under this root while it is detached; the key list arrives as
    /// e.Argument.
    /// </summary>
    private void DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
        QueryResult data = e.Argument as QueryResult;

        for (int i = 0; i < data.Count; ++i)
        {
            // Checked before each key; earlier keys keep their nodes after a cancel.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                break;
            }

            // Percent done before this key: i=250 of 1000 gives 25, and the last key (i=999) gives
            // 99, so 100 is never reported.
            int progress = (int)(((float)i / (float)data.Count) * 100.0f);
            
            // invoke(so that we don't call it on wrong thread)
            worker.ReportProgress(progress);
                            
            NamespaceNode appNode;
            // Same id limit as LoadObjects, but applied after the progress report, so skipped keys
            // still advance progress.
            if (data[i].AppId > 268435455u)
                continue;

            appNode = null;

            TreeNode[] tnColl = null;

            tnColl = this.Nodes.Find(data[i].AppId.ToString(), false);
            if (tnColl.Length == 0)
            {
                appNode = new NamespaceNode(data[i].AppId);

                // this should be sorted. Also these lines could hurt
                // load time because of that..                    
                int index;
                // Finds the first group whose Text compares greater and inserts before it, keeping
                // groups in String.Compare order. With texts 12 and 5, a new 3 goes to index 1,
                // because the comparison is by string, not by number.
                for (index = 0; index < this.Nodes.Count; ++index)
                {
                    if (String.Compare(appNode.Text, this.Nodes[index].Text) < 0)
                        break;
                }

                this.Nodes.Insert(index, appNode);
            }
            else
            {
                appNode = tnColl[0] as NamespaceNode;
            }

            // Same availability and metadata filter, count and size update as LoadObjects.
            ObjectNode objectNode = new ObjectNode(data[i]);

            if (!objectNode.IsUnavailable() && objectNode.GetMetadata() != null)
            {
                appNode.Nodes.Add(objectNode);

                appNode.SetObjectCount(appNode.GetObjectCount() + 1L);
                appNode.SetTotalSize(appNode.GetTotalSize() + objectNode.GetMetadata().ObjectSize);
            }
        }
    }

    /// <summary>
    /// Returns the shared static panel, so one instance serves every root node.
    /// </summary>
    public override IHostContext GetHostContext()
	{
		if (rootPanel != null)
			return rootPanel;
		
		rootPanel = new ObjectInspectorPanel();

		return rootPanel;
	}

    /// <summary>
    /// Returns true only after the user chose Yes and the clear was attempted; returns false if the
    /// client check fails or the user answers No, which is the default button.
    /// </summary>
    public bool ConfirmAndClearAll()
    {
        if (!HostValidator.CanUseSossClient(true))
        {
            MessageBox.Show(Resources.GetClearWarningMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        DialogResult result = MessageBox.Show
            (Resources.GetConfirmClearMessage(), Resources.GetConfirmClearCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
            MessageBoxDefaultButton.Button2);
        if (result == DialogResult.Yes)
        {
            try
            {                    
                // On a StateServerException, the user is warned, the application is asked to exit,
                // and the current thread is aborted.
                DataAccessor.ClearAllObjects();
            }
            catch (StateServerException)
            {
                MessageBox.Show(Resources.GetErrorMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                System.Threading.Thread.CurrentThread.Abort();
            }

            return true;
        }
        
        return false;
    }
}

/// <summary>
/// List view for the tree view nodes
/// </summary>
public sealed class ObjectListPanel : IHostContext
{
    /// <summary>
    /// current is the group being shown; last is the group whose children were last put in the
    /// list.
    /// </summary>
    private NamespaceNode current = null;
    private NamespaceNode last = null;
    /// <summary>
    /// Static, so the sort column and direction are shared by all panels and survive refills.
    /// </summary>
    private static int sortColumn;
    private static SortOrder sortOrder;

    private System.ComponentModel.IContainer components;
    private ListView listView;
    private ColumnHeader keyColumn;
    private ColumnHeader sizeColumn;
    private ColumnHeader timeoutColumn;
    private ColumnHeader timeoutModeColumn;
    private ColumnHeader replicationColumn;
    private ColumnHeader priorityColumn;
    private ImageList imageList;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem deleteMenuItem;
    private ToolStripMenuItem copyMenuItem;
    private ColumnHeader backingStoreColumn;
    private ColumnHeader backingStoreIntervalColumn;

    public ObjectListPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Refills unless the same group is shown again with as many children as list items; a change
    /// in count forces a refill.
    /// </summary>
    public override void ShowNode(HostTreeNode n)
    {
        this.current = (NamespaceNode)n;

        if (this.current == this.last && this.current.Nodes.Count == this.listView.Items.Count)
            return;

        this.FillListView();

        this.last = this.current;
    }

    private void FillListView()
    {
        // Sorting is turned off during the fill so the adds are not re-sorted; the saved static
        // order is reapplied at the end.
        this.listView.BeginUpdate();

        this.listView.Sorting = SortOrder.None;
        this.listView.ListViewItemSorter = null;

        this.listView.Items.Clear();

        foreach (ObjectNode n in this.current.Nodes)
        {
            // One cell per column, with indices 0 through 7 in the column order set in
            // InitializeComponent.
            String[] args = new String[this.listView.Columns.Count];
            args[0] = n.Text;
            // Size in kilobytes, rounded to two places: 1536 bytes gives 1.5.
            args[1] = (Decimal.Round((Decimal)n.GetMetadata().ObjectSize / 1024, 2)).ToString();
            args[2] = n.GetMetadata().TimeoutTimeSpan.ToString();
            args[3] = n.GetMetadata().IsAbsoluteTimeout ? StringResolver.ResolveString(-1924997158) : StringResolver.ResolveString(-1924997172);
            args[4] = n.GetMetadata().IsReplicationAllowed ? StringResolver.ResolveString(-1924997150) : StringResolver.ResolveString(-1924997143);
            // Low gets one text; any other priority gets the other.
            args[5] = n.GetMetadata().PreemptionPriority == ObjectPreemptionPriority.Low ? StringResolver.ResolveString(-1924997248) : StringResolver.ResolveString(-1924997124);

            switch (n.GetMetadata().BackingStoreMode)
            {
                case BackingStoreAsyncPolicy.AsyncBackingStore:
                    args[6] = StringResolver.ResolveString(-1924997219);
                    break;

                case BackingStoreAsyncPolicy.AsyncNoBackingStore:
                    args[6] = StringResolver.ResolveString(-1924997208);
                    break;

                case BackingStoreAsyncPolicy.Synchronous:
                    args[6] = StringResolver.ResolveString(-1924997188);
                    break;

                // Any mode not matched above gets a fallback text.
                default:
                    args[6] = StringResolver.ResolveString(-1925001005);
                    break;
            }
            args[7] = n.GetMetadata().BackingStoreInterval.ToString();

            ListViewItem it = new ListViewItem(args, n.ImageIndex);
            // The node's Name is copied so OnActivated and DeleteObjects can find the node again
            // with Nodes.Find.
            it.Name = n.Name;

			// The raw TimeSpan and interval values are kept in Tag, alongside their display text.
			it.SubItems[2].Tag = n.GetMetadata().TimeoutTimeSpan;
			it.SubItems[7].Tag = n.GetMetadata().BackingStoreInterval;

            this.listView.Items.Add(it);
        }

        this.listView.Sorting = sortOrder;
        this.listView.ListViewItemSorter = new ColumnSorter(sortColumn, sortOrder, this.listView);

        this.listView.EndUpdate();
    }

    /// <summary>
    /// Selects in the tree the node that matches the first selected item.
    /// </summary>
    private void OnActivated(Object sender, EventArgs e)
    {
		String selItemName= this.listView.SelectedItems[0].Name;
		TreeNode[] tnColl = this.current.Nodes.Find(selItemName, false);

		tnColl[0].TreeView.SelectedNode = tnColl[0];
    }

    /// <summary>
    /// Clicking the current column flips its direction, and any other column starts ascending.
    /// Assigning a new sorter re-sorts the list.
    /// </summary>
    private void OnColumnClicked(Object sender, ColumnClickEventArgs e)
    {
        if (e.Column == sortColumn)
        {
            // Reverse the current sort direction for this column.
            if (sortOrder == SortOrder.Ascending)
            {
                sortOrder = SortOrder.Descending;
            }
            else
            {
                sortOrder = SortOrder.Ascending;
            }
        }
        else
        {
            sortOrder = SortOrder.Ascending;
        }

        sortColumn = e.Column;
        this.listView.ListViewItemSorter = new ColumnSorter(sortColumn, sortOrder, this.listView);
    }

    /// <summary>
    /// The context menu opens only on a right-click over an item; a click on empty space does
    /// nothing.
    /// </summary>
    private void OnMouseClicked(Object sender, MouseEventArgs me)
    {
        if (me.Button == MouseButtons.Right)
        {
            ListViewItem mlvi = this.listView.GetItemAt(me.X, me.Y);

            if (mlvi == null)
                return;

            this.contextMenu.Show(this.listView, me.X, me.Y);
        }
    }

    /// <summary>
    /// A single item is deleted with DeleteKey(true). Several items need one count confirmation and
    /// then use DeleteKey(false) each. A list item is removed only if its DeleteKey returns true.
    /// </summary>
    private void DeleteObjects(Object sender, EventArgs e)
    {
        TreeView treeview = current.TreeView;
        
        if (this.listView.SelectedItems.Count == 0)
            return;

        if (this.listView.SelectedItems.Count == 1)
        {
            ListViewItem lvi_del = this.listView.SelectedItems[0];

            TreeNode[] tnColl = this.current.Nodes.Find(lvi_del.Name, false);
            ObjectNode del = tnColl[0] as ObjectNode;

            if (del != null)
            {
                bool done = del.DeleteKey(true);
                if (done)
                    lvi_del.Remove();
            }
            
        }
        else
        {
            int count = this.listView.SelectedItems.Count;
            
            DialogResult result = MessageBox.Show(String.Format(Resources.GetDeleteCountFormat(), count),
                Resources.GetDeleteCaption(), 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // The selection is copied to an array first, because removing items changes
                // SelectedItems while it is being looped over.
                ListViewItem[] lvColl = new ListViewItem[this.listView.SelectedItems.Count];
                this.listView.SelectedItems.CopyTo(lvColl, 0);

                this.listView.BeginUpdate();
                treeview.BeginUpdate();

                foreach (ListViewItem lvi_del in lvColl)
                {
                    TreeNode[] tnColl = this.current.Nodes.Find(lvi_del.Name, false);
                    ObjectNode del = tnColl[0] as ObjectNode;

                    if (del != null)
                    {
                        bool done = del.DeleteKey(false);
                        if (done)
                            lvi_del.Remove();
                    }
                }

                treeview.EndUpdate();
                this.listView.EndUpdate();
            }
        }
    }

    /// <summary>
    /// One selected item copies its text; several are joined with semicolons, as in a;b;c. Passing
    /// true keeps the data on the clipboard after the application exits.
    /// </summary>
    private void CopyString(Object sender, EventArgs e)
    {
        if (this.listView.SelectedItems.Count == 0)
            return;

        if (this.listView.SelectedItems.Count == 1)
        {
            Clipboard.SetDataObject(this.listView.SelectedItems[0].Text, true);
        }
        else
        {
            ListViewItem[] lvColl = new ListViewItem[this.listView.SelectedItems.Count];
            this.listView.SelectedItems.CopyTo(lvColl, 0);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lvColl.Length; ++i)
            {
                sb.Append(lvColl[i].Text);

                if (i < lvColl.Length - 1)
                    sb.Append(";");
            }

            Clipboard.SetDataObject(sb.ToString(), true);
        }
    }

    public override void CopySelectedToClipboard()
	{
        this.CopyString(null, null);
    }

    /// <summary>
    /// Ctrl+A selects every item in the list.
    /// </summary>
    private void OnKeyDown(Object sender, KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.A)
        {
            foreach (ListViewItem li in this.listView.Items)
            {
                li.Selected = true;
            }
        }
    }

    /// <summary>
    /// Disposes the components container, which owns the image list and context menu, before the
    /// base class disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the columns in the order that FillListView's cell indices rely on, and wires the
    /// list and menu handlers.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectListPanel));
        this.listView = new ListView();
        this.keyColumn = new ColumnHeader();
        this.sizeColumn = new ColumnHeader();
        this.timeoutColumn = new ColumnHeader();
        this.timeoutModeColumn = new ColumnHeader();
        this.replicationColumn = new ColumnHeader();
        this.priorityColumn = new ColumnHeader();
        this.backingStoreColumn = new ColumnHeader();
        this.backingStoreIntervalColumn = new ColumnHeader();
        this.imageList = new ImageList(this.components);
        this.contextMenu = new ContextMenuStrip(this.components);
        this.deleteMenuItem = new ToolStripMenuItem();
        this.copyMenuItem = new ToolStripMenuItem();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // listView
        // 
        this.listView.Columns.AddRange(new ColumnHeader[] {
            this.keyColumn,
            this.sizeColumn,
            this.timeoutColumn,
            this.timeoutModeColumn,
            this.replicationColumn,
            this.priorityColumn,
            this.backingStoreColumn,
            this.backingStoreIntervalColumn});
        this.listView.Dock = DockStyle.Fill;
        this.listView.HideSelection = false;
        this.listView.Location = new System.Drawing.Point(0, 0);
        this.listView.Name = StringResolver.ResolveString(-1924997544);
        this.listView.Size = new System.Drawing.Size(977, 429);
        this.listView.SmallImageList = this.imageList;
        this.listView.TabIndex = 0;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = View.Details;
        this.listView.ItemActivate += new EventHandler(this.OnActivated);
        this.listView.MouseClick += new MouseEventHandler(this.OnMouseClicked);
        this.listView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClicked);
        this.listView.KeyDown += new KeyEventHandler(this.OnKeyDown);
        // 
        // keyColumn
        // 
        this.keyColumn.Tag = StringResolver.ResolveString(-1925000420);
        this.keyColumn.Text = StringResolver.ResolveString(-1924997528);
        this.keyColumn.Width = 252;
        // 
        // sizeColumn
        // 
        this.sizeColumn.Tag = StringResolver.ResolveString(-1924997512);
        this.sizeColumn.Text = StringResolver.ResolveString(-1924997622);
        this.sizeColumn.TextAlign = HorizontalAlignment.Right;
        // 
        // timeoutColumn
        // 
        this.timeoutColumn.Tag = StringResolver.ResolveString(-1924997606);
        this.timeoutColumn.Text = StringResolver.ResolveString(-1924997587);
        this.timeoutColumn.TextAlign = HorizontalAlignment.Right;
        this.timeoutColumn.Width = 77;
        // 
        // timeoutModeColumn
        // 
        this.timeoutModeColumn.Tag = StringResolver.ResolveString(-1925000420);
        this.timeoutModeColumn.Text = StringResolver.ResolveString(-1924997578);
        this.timeoutModeColumn.Width = 77;
        // 
        // replicationColumn
        // 
        this.replicationColumn.Tag = StringResolver.ResolveString(-1925000420);
        this.replicationColumn.Text = StringResolver.ResolveString(-1924997415);
        this.replicationColumn.Width = 106;
        // 
        // priorityColumn
        // 
        this.priorityColumn.Tag = StringResolver.ResolveString(-1925000420);
        this.priorityColumn.Text = StringResolver.ResolveString(-1924997405);
        this.priorityColumn.Width = 99;
        // 
        // backingStoreColumn
        // 
        this.backingStoreColumn.Tag = StringResolver.ResolveString(-1925000420);
        this.backingStoreColumn.Text = StringResolver.ResolveString(-1924997491);
        this.backingStoreColumn.Width = 109;
        // 
        // backingStoreIntervalColumn
        // 
        this.backingStoreIntervalColumn.Tag = StringResolver.ResolveString(-1924997606);
        this.backingStoreIntervalColumn.Text = StringResolver.ResolveString(-1924997482);
        this.backingStoreIntervalColumn.TextAlign = HorizontalAlignment.Right;
        this.backingStoreIntervalColumn.Width = 117;
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject(StringResolver.ResolveString(-1924997453))));
        this.imageList.TransparentColor = System.Drawing.Color.Magenta;
        this.imageList.Images.SetKeyName(0, StringResolver.ResolveString(-1924998901));
        this.imageList.Images.SetKeyName(1, StringResolver.ResolveString(-1924998883));
        this.imageList.Images.SetKeyName(2, StringResolver.ResolveString(-1924998875));
        this.imageList.Images.SetKeyName(3, StringResolver.ResolveString(-1924999504));
        this.imageList.Images.SetKeyName(4, StringResolver.ResolveString(-1924998709));
        this.imageList.Images.SetKeyName(5, StringResolver.ResolveString(-1924998692));
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.deleteMenuItem,
            this.copyMenuItem});
        this.contextMenu.Name = StringResolver.ResolveString(-1924998966);
        this.contextMenu.Size = new System.Drawing.Size(141, 48);
        // 
        // deleteMenuItem
        // 
        this.deleteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(-1924999021))));
        this.deleteMenuItem.Name = StringResolver.ResolveString(-1924998985);
        this.deleteMenuItem.Size = new System.Drawing.Size(140, 22);
        this.deleteMenuItem.Text = StringResolver.ResolveString(-1924997291);
        this.deleteMenuItem.Click += new EventHandler(this.DeleteObjects);
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(-1924997803))));
        this.copyMenuItem.Name = StringResolver.ResolveString(-1924999143);
        this.copyMenuItem.Size = new System.Drawing.Size(140, 22);
        this.copyMenuItem.Text = StringResolver.ResolveString(-1924999111);
        this.copyMenuItem.Click += new EventHandler(this.CopyString);
        // 
        // ObjectListPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.listView);
        this.Name = StringResolver.ResolveString(-1924997877);
        this.Size = new System.Drawing.Size(977, 429);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
