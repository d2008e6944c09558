/*
 * Shows one row per namespace child of an object-tree root node in a details list: its text, its
 * object count, its total size in kilobytes, and its node name in the last column. Activating a
 * row selects the matching tree node. Right-clicking a row opens a menu whose items either call
 * the node's ConfirmAndDelete or copy the row text. Clicking a column header re-sorts the list by
 * that column. Rows exist only after ShowNode, which also sets the root that activation searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotNetBrowser;

#pragma warning disable 1591

public sealed class ObjectInspectorPanel : IHostContext
{
    System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView _listView;
    private System.Windows.Forms.ColumnHeader stat;
    private System.Windows.Forms.ColumnHeader count;
    private System.Windows.Forms.ColumnHeader totalkb;
    private System.Windows.Forms.ImageList _imageList;
    private ContextMenuStrip _ctxtList;
    private ToolStripMenuItem tsDelete;
    private ToolStripMenuItem tsCopy;
    private ColumnHeader namespaceId;
    private ObjectTreeRootNode _root;
    /// <summary>
    /// Static, so the last sort column and direction are shared by every panel; clicking the same
    /// column again flips the direction, while a new column starts ascending.
    /// </summary>
    private static int _sortColumn;
    private static SortOrder _sortOrder;

    public ObjectInspectorPanel()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectInspectorPanel));
        this._listView = new System.Windows.Forms.ListView();
        this.stat = new System.Windows.Forms.ColumnHeader();
        this.count = new System.Windows.Forms.ColumnHeader();
        this.totalkb = new System.Windows.Forms.ColumnHeader();
        this.namespaceId = new System.Windows.Forms.ColumnHeader();
        this._imageList = new System.Windows.Forms.ImageList(this.components);
        this._ctxtList = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsDelete = new System.Windows.Forms.ToolStripMenuItem();
        this.tsCopy = new System.Windows.Forms.ToolStripMenuItem();
        this._ctxtList.SuspendLayout();
        this.SuspendLayout();
        // 
        // _listView
        // 
        this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.stat,
        this.count,
        this.totalkb,
        this.namespaceId});
        this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
        this._listView.HideSelection = false;
        this._listView.Location = new System.Drawing.Point(0, 0);
        this._listView.MultiSelect = false;
        this._listView.Name = "_listView";
        this._listView.Size = new System.Drawing.Size(422, 375);
        this._listView.SmallImageList = this._imageList;
        this._listView.TabIndex = 0;
        this._listView.UseCompatibleStateImageBehavior = false;
        this._listView.View = System.Windows.Forms.View.Details;
        this._listView.ItemActivate += delegate
        {
            string name = this._listView.SelectedItems[0].SubItems[3].Text;
            TreeNode[] n = _root.Nodes.Find(name, false);
            n[0].TreeView.SelectedNode = n[0];
        };
        this._listView.MouseClick += delegate(object o, MouseEventArgs a)
        {
            if (a.Button == MouseButtons.Right)
            {
                if (this._listView.GetItemAt(a.X, a.Y) == null)
                    return;

                this._ctxtList.Show(this._listView, a.X, a.Y);
            }
        };
        this._listView.ColumnClick += delegate(object o, ColumnClickEventArgs a)
        {
            if (a.Column == _sortColumn)
            {
                if (_sortOrder == SortOrder.Ascending)
                    _sortOrder = SortOrder.Descending;
                else
                    _sortOrder = SortOrder.Ascending;
            }
            else
            {
                _sortOrder = SortOrder.Ascending;
            }
            _sortColumn = a.Column;
            this._listView.ListViewItemSorter = new ColumnSorter(_sortColumn, _sortOrder, this._listView);
        };
        // 
        // stat
        // 
        this.stat.Tag = SortType.StringSort;
        this.stat.Text = "Statistic";
        this.stat.Width = 162;
        // 
        // count
        // 
        this.count.Tag = SortType.IntSort;
        this.count.Text = "Count";
        this.count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.count.Width = 70;
        // 
        // totalkb
        // 
        this.totalkb.Tag = SortType.DecimalSort;
        this.totalkb.Text = "TotalKB";
        this.totalkb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.totalkb.Width = 70;
        // 
        // namespaceId
        // 
        this.namespaceId.Tag = SortType.IntSort;
        this.namespaceId.Text = "AveMax%";
        this.namespaceId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.namespaceId.Width = 90;
        // 
        // _imageList
        // 
        this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
        this._imageList.TransparentColor = System.Drawing.Color.Transparent;
        this._imageList.Images.SetKeyName(0, "stats.ico");
        // 
        // _ctxtList
        // 
        this._ctxtList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsDelete,
        this.tsCopy});
        this._ctxtList.Name = "_ctxtList";
        this._ctxtList.Size = new System.Drawing.Size(141, 48);
        // 
        // tsDelete
        // 
        this.tsDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsPause.Image")));
        this.tsDelete.Name = "tsPause";
        this.tsDelete.Size = new System.Drawing.Size(140, 22);
        this.tsDelete.Text = "&Pause";
        this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
        // 
        // tsCopy
        // 
        this.tsCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsCopy.Image")));
        this.tsCopy.Name = "tsCopy";
        this.tsCopy.Size = new System.Drawing.Size(140, 22);
        this.tsCopy.Text = "&Copy";
        this.tsCopy.Click += new System.EventHandler(this.tsCopy_Click);
        // 
        // ObjectInspectorPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._listView);
        this.Name = "StatsDataDisplay";
        this.Size = new System.Drawing.Size(422, 375);
        this._ctxtList.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    public override void ShowNode(HostTreeNode node)
    {
        _root = (ObjectTreeRootNode)node;
        _listView.Items.Clear();

        foreach (NamespaceNode sr in _root.Nodes)
        {
            string[] a = new string[_listView.Columns.Count];
            a[0] = sr.Text;
            a[1] = sr.GetObjectCount().ToString();
            // Bytes become kilobytes rounded to two places; for example, 1536 bytes becomes 1.5.
            a[2] = (decimal.Round((decimal)sr.GetTotalSize() / 1024, 2)).ToString();
            // The node name goes in the last column so ItemActivate can find the node by key with
            // Nodes.Find.
            a[3] = sr.Name;
            ListViewItem l = new ListViewItem(a, 0);
            l.Tag = sr;
            _listView.Items.Add(l);
        }
    }

    private void tsDelete_Click(object sender, EventArgs e)
    {
        if (_listView.SelectedItems.Count != 1)
            return;
        
        ListViewItem li = _listView.SelectedItems[0];
        NamespaceNode sr = li.Tag as NamespaceNode;
        if (sr != null)
        {
            if (sr.ConfirmAndDelete())
            {
                // The row is removed only when the node reports that the deletion went ahead.
                li.Remove();
            }
        }
    }

    private void tsCopy_Click(object sender, EventArgs e)
    {
        if (_listView.SelectedItems.Count == 1)
            Clipboard.SetDataObject(_listView.SelectedItems[0].Text, true);
    }

    public override void CopySelectedToClipboard()
    {
        tsCopy_Click(null, null);
    }
}
