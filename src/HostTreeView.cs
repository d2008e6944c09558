/*
 * Shows any object as a three-column tree of name, formatted value and type in a DevExpress
 * TreeList. LoadObject hands the object to FillTree, which makes a root node whose Tag holds the
 * object and fills two levels through AddSubMembers. After that, the BeforeExpand handler fills
 * the grandchildren of a node just before it opens, so every visible child that has members
 * already shows an expand button. AddSubMembers builds children from dictionary entries, session
 * items, enumerated items or reflected fields and properties, and FormatValue writes each value
 * cell. A right-click on a cell opens a copy menu that puts the selected row on the clipboard, and
 * the menu puts the earlier focus back if it closes without a click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.LookAndFeel;

public sealed class HostTreeView : UserControl
{
    /// <summary>
    /// The numeric values double as image indexes into imageList. Index 0 is used for the root node
    /// and 2 for collection items, so public fields and items share an icon.
    /// </summary>
    private enum NodeKind
    {
        Property = 1,
        Field = 2,
        ProtectedField = 3,
        PrivateField = 4
    }

    private IContainer components;
    private TreeList treeList;
    private TreeListColumn nameColumn;
    private TreeListColumn valueColumn;
    private TreeListColumn typeColumn;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem copyMenuItem;
    private ImageList imageList;
	/// <summary>
	/// Holds the focus from before a right-click moved it, so the menu's Closed handler can restore
	/// it when the menu is dismissed without choosing the item.
	/// </summary>
	private TreeListNode previousFocusedNode;
    /// <summary>
    /// Written into the value column when a getter or field read throws. treeList_NodeCellStyle
    /// compares against this text to italicize the cell, so both must use the same constant.
    /// </summary>
    private const string GetterFailedText = "获取值时发生异常";

	public HostTreeView()
	{
		InitializeComponent();
	}
    
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostTreeView));
		this.treeList = new DevExpress.XtraTreeList.TreeList();
		this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
		this.contextMenu.SuspendLayout();
		base.SuspendLayout();
		this.treeList.Columns.AddRange(new TreeListColumn[]
		{
			this.nameColumn,
			this.valueColumn,
			this.typeColumn
		});
		this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
		this.treeList.Location = new System.Drawing.Point(0, 0);
		this.treeList.LookAndFeel.Style = LookAndFeelStyle.Style3D;
		this.treeList.LookAndFeel.UseDefaultLookAndFeel = false;
		this.treeList.LookAndFeel.UseWindowsXPTheme = true;
		this.treeList.Name = "k";
		this.treeList.OptionsBehavior.Editable = false;
		this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.treeList.OptionsView.ShowIndicator = false;
		this.treeList.SelectImageList = this.imageList;
		this.treeList.Size = new System.Drawing.Size(451, 296);
		this.treeList.TabIndex = 0;
		this.treeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList_NodeCellStyle);
		this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
		this.treeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(delegate(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
		{
			this.treeList.BeginUnboundLoad();
			foreach (TreeListNode child in e.Node.Nodes)
			{
				if (child.Nodes.Count == 0 && child.Tag != null)
				{
					this.AddSubMembers(child, false);
				}
			}
			this.treeList.EndUnboundLoad();
		});
		this.nameColumn.Caption = "k";
		this.nameColumn.FieldName = "k";
		this.nameColumn.Name = "bb";
		this.nameColumn.OptionsColumn.AllowMove = false;
		this.nameColumn.OptionsColumn.AllowSort = false;
		this.nameColumn.Visible = true;
		this.nameColumn.VisibleIndex = 0;
		this.valueColumn.Caption = "j";
		this.valueColumn.FieldName = "j";
		this.valueColumn.Name = "l";
		this.valueColumn.OptionsColumn.AllowMove = false;
		this.valueColumn.OptionsColumn.AllowSort = false;
		this.valueColumn.Visible = true;
		this.valueColumn.VisibleIndex = 1;
		this.typeColumn.Caption = "i";
		this.typeColumn.FieldName = "i";
		this.typeColumn.Name = "m";
		this.typeColumn.OptionsColumn.AllowMove = false;
		this.typeColumn.OptionsColumn.AllowSort = false;
		this.typeColumn.Visible = true;
		this.typeColumn.VisibleIndex = 2;
		this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ae.ImageStream");
		this.imageList.TransparentColor = System.Drawing.Color.Magenta;
		this.imageList.Images.SetKeyName(0, "");
		this.imageList.Images.SetKeyName(1, "");
		this.imageList.Images.SetKeyName(2, "");
		this.imageList.Images.SetKeyName(3, "");
		this.imageList.Images.SetKeyName(4, "");
		this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
		{
			this.copyMenuItem
		});
		this.contextMenu.Name = "contextMenuStrip1";
		this.contextMenu.Size = new System.Drawing.Size(111, 26);
		this.contextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(delegate(object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
			{
				this.treeList.FocusedNode = this.previousFocusedNode;
			}
		});
		this.copyMenuItem.Image = (System.Drawing.Image)resources.GetObject("h");
		this.copyMenuItem.Name = "g";
		this.copyMenuItem.Size = new System.Drawing.Size(110, 22);
		this.copyMenuItem.Text = "f";
		this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.treeList);
		base.Name = "d";
		base.Size = new System.Drawing.Size(451, 296);
		((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
		this.contextMenu.ResumeLayout(false);
		base.ResumeLayout(false);
	}
	/// <summary>
	/// A null object only clears the tree. Otherwise the tree is rebuilt from scratch, with
	/// headerItem as the root's name.
	/// </summary>
	public void LoadObject(object obj, string headerItem)
	{
		if (obj == null)
		{
			this.treeList.ClearNodes();
			return;
		}
		this.FillTree(obj, headerItem);
	}
    private void FillTree(object obj, string headerItem)
    {
        try
        {
            // Node creation is batched in an unbound load, and the finally block ends the batch
            // even if reflection or formatting throws.
            treeList.BeginUnboundLoad();
            treeList.ClearNodes();
            if (obj == null)
            {
                treeList.EndUnboundLoad();
                return;
            }
            string[] nodeData = new[] { headerItem, FormatValue(obj), obj.GetType().ToString() };
            var node = treeList.AppendNode(nodeData, null);
            node.ImageIndex = 0;
            node.SelectImageIndex = 0;
            node.Tag = obj;
            // Passing true loads the root's children and, for each of them, their children too.
            AddSubMembers(node, true);
            node.Expanded = true;
        }
        finally
        {
            treeList.EndUnboundLoad();
        }
    }    
    private void AddSubMembers(TreeListNode root, bool loadSubNodes)
    {
        // Root.Tag must be non-null here. Callers check it before recursing, and the BeforeExpand
        // handler skips nodes with a null tag.
        var type = root.Tag.GetType();
        // Primitive-like values get no children, so a string node does not list its Length or
        // characters.
        if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid) || type == typeof(decimal))
        {
            return;
        }
        // IDictionary is tested before IEnumerable, which it also implements, so dictionaries show
        // their keys instead of positions.
        if (root.Tag is IDictionary)
        {
            var dictionary = (IDictionary)root.Tag;
            foreach (DictionaryEntry entry in dictionary)
            {
                // Example: key 5 with value "a" gives the name Added["5"] and the value "a" in
                // quotes. A string key x gets FormatValue's quotes inside the brackets:
                // Added[""x""].
                var nodeData = new[] { "Added[\"" + FormatValue(entry.Key) + "\"]", FormatValue(entry.Value), entry.Value == null ? "" : entry.Value.GetType().ToString() };
                var node = treeList.AppendNode(nodeData, root);
                node.ImageIndex = 2;
                node.SelectImageIndex = 2;
                // The tag is the DictionaryEntry itself and not its value, so expanding this node
                // reflects over the entry's Key and Value members. It is recursed into even when
                // the value is null.
                node.Tag = entry;
                if (loadSubNodes)
                {
                    AddSubMembers(node, false);
                }
            }
        }
        else if (root.Tag is System.Web.SessionState.SessionStateItemCollection)
        {
            var dictionary = (System.Web.SessionState.SessionStateItemCollection)root.Tag;
            foreach (string item in dictionary)
            {
                // Items are enumerated by key and read back through the indexer. A null item gets
                // NULL as its type text and stays a leaf.
                var nodeData = new[] { "Added[\"" + FormatValue(item) + "\"]", FormatValue(dictionary[item]), dictionary[item] == null ? "NULL" : dictionary[item].GetType().ToString() };
                var node = treeList.AppendNode(nodeData, root);
                node.ImageIndex = 2;
                node.SelectImageIndex = 2;
                node.Tag = dictionary[item];
                if (loadSubNodes && node.Tag != null)
                {
                    AddSubMembers(node, false);
                }
            }
        }
        else if (root.Tag is IEnumerable)
        {
            var enm = (IEnumerable)root.Tag;
            // n counts items in enumeration order, so the rows read Added["0"], Added["1"] and so
            // on. For unordered sequences the number is only the position in this pass.
            int n = 0;
            foreach (var o in enm)
            {
                var nodeData = new[] { "Added[\"" + n.ToString() + "\"]", FormatValue(o), o == null ? "" : o.GetType().ToString() };
                var node = treeList.AppendNode(nodeData, root);
                node.ImageIndex = 2;
                node.SelectImageIndex = 2;
                node.Tag = o;
                if (loadSubNodes && node.Tag != null)
                {
                    AddSubMembers(node, false);
                }
                n++;
            }
        }
        else
        {
            // Reads instance and static members, public or not. FlattenHierarchy adds inherited
            // public and protected statics, but private members of base types are not returned.
            // Only fields and non-indexed properties become nodes.
            foreach (var item in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                object value = null;
                string typeName = null;
                bool failed = false;
                NodeKind memberType = NodeKind.Field;
                if (item.MemberType == MemberTypes.Field)
                {
                    memberType = NodeKind.Field;
                    var field = (FieldInfo)item;
                    if (field.IsPrivate)
                    {
                        memberType = NodeKind.PrivateField;
                        if (item.Name.EndsWith("k"))
                            continue;
                    }
                    else if (field.IsFamily || field.IsAssembly)
                        memberType = NodeKind.ProtectedField;
                    else
                        memberType = NodeKind.Field;
                    // A failing read marks this row instead of aborting the whole tree. The value
                    // stays null, so the node never gets children.
                    try
                    {
                        value = field.GetValue(root.Tag);
                    }
                    catch { failed = true; }
                    typeName = field.FieldType.ToString();
                }
                else if (item.MemberType == MemberTypes.Property)
                {
                    memberType = NodeKind.Property;
                    var prop = (PropertyInfo)item;
                    // Indexers need arguments to be read, so they are skipped.
                    if (prop.GetIndexParameters().Length > 0)
                        continue;
                    try
                    {
                        value = prop.GetValue(root.Tag, null);
                    }
                    catch { failed = true; }
                    typeName = prop.PropertyType.ToString();
                }
                else
                    continue;
                var nodeData = new[] { item.Name, failed ? GetterFailedText : FormatValue(value), typeName };
                var node = treeList.AppendNode(nodeData, root);
                // The kind picks the icon: properties use 1, public fields 2, protected or
                // internal fields 3, and private fields 4.
                node.ImageIndex = (int)memberType;
                node.SelectImageIndex = (int)memberType;
                node.Tag = value;
                if (loadSubNodes && node.Tag != null)
                {
                    AddSubMembers(node, false);
                }
            }
        }
    }    
    /// <summary>
    /// Builds the value-column text: NULL for null, strings escaped and quoted, collections as an
    /// item count, and anything else through ToString. Example: the string a"b followed by a
    /// newline becomes "a\"b\n" with quotes, and a list of three becomes 3 items. A ToString that
    /// throws also gives NULL.
    /// </summary>
    private string FormatValue(object value)
    {
        string text;
        try
        {
            if (value == null)
            {
                text = "NULL";
            }
            else if (value is string)
            {
                string quote = "\"";
                string s = value as string;
                s = s.Replace("\r", "\\r");
                s = s.Replace("\n", "\\n");
                s = s.Replace("<", "&lt;");
                s = s.Replace(quote, "\\\"");
                text = quote + s + quote;
            }
            else if (value is ICollection)
            {
                text = string.Format("{0} items", ((ICollection)value).Count);
            }
            else
            {
                text = value.ToString();
            }
        }
        catch
        {
            text = "NULL";
        }
        return text;
    }    
    private void copyMenuItem_Click(object sender, EventArgs e)
    {
        // Only the first selected row is copied, as its name, value and type cells joined by tabs.
        // Example: Count, 3 and System.Int32 become "Count\t3\tSystem.Int32".
        if (this.treeList.Selection.Count > 0)
        {
            var node = this.treeList.Selection[0];
            string data = string.Format("{0}\t{1}\t{2}", node[0], node[1], node[2]);
            // The second argument keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);
        }
    }
    private void treeList_MouseUp(object sender, MouseEventArgs e)
    {
        // Only a plain right-click while the tree is in its regular state opens the menu. Clicks
        // with a modifier key held are ignored.
        if (e.Button == System.Windows.Forms.MouseButtons.Right && Control.ModifierKeys == Keys.None && this.treeList.State == TreeListState.Regular)
        {
            Point client = treeList.PointToClient(System.Windows.Forms.Control.MousePosition);
            var info = this.treeList.CalcHitInfo(client);
            if (info.HitInfoType == HitInfoType.Cell)
            {
                // The old focus is saved first, and then the clicked row becomes the focused one
                // before the menu opens.
                previousFocusedNode = treeList.FocusedNode;
                this.treeList.FocusedNode = info.Node;
                this.contextMenu.Show(Control.MousePosition);
            }
        }
    }    
    /// <summary>
    /// Reuses the menu handler, which never reads its arguments, so passing nulls works.
    /// </summary>
    public void CopySelectedNode()
    {
        this.copyMenuItem_Click(null, null);
    }
    /// <summary>
    /// Column index 1 is the value column. Its cell is drawn in italics when it holds
    /// GetterFailedText, and the row is read by "j", the value column's FieldName.
    /// </summary>
    private void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
        if (e.Column.AbsoluteIndex == 1)
        {
            if ((string)e.Node["j"] == GetterFailedText)
            {
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Italic);
            }
        }
    }
}
