/*
 * Stand-in for the tree list control that HostTreeView is built on, which no registry serves.
 * It holds only the members that HostTreeView calls, in the namespaces that it names, and is
 * built on the Windows Forms TreeView: a node shows its cells (name, value, type) in one line.
 * Look and feel, the options and the column properties are plain settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Style3D
    }

    public sealed class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public sealed class TreeListOptionsColumn
    {
        public bool AllowMove { get; set; }
        public bool AllowSort { get; set; }
    }

    public sealed class TreeListColumn
    {
        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
        }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int AbsoluteIndex { get; internal set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
    }

    public sealed class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                column.AbsoluteIndex = Count;
                Add(column);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public sealed class TreeListNode : TreeNode
    {
        private readonly object[] _cells;

        internal TreeListNode(object[] cells)
            : base(string.Join("    ", cells))
        {
            _cells = cells;
        }

        public object this[int columnIndex]
        {
            get { return _cells[columnIndex]; }
        }

        public object this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn column in ((TreeList)TreeView).Columns)
                {
                    if (column.FieldName == fieldName)
                        return _cells[column.AbsoluteIndex];
                }
                return null;
            }
        }

        public int SelectImageIndex
        {
            get { return SelectedImageIndex; }
            set { SelectedImageIndex = value; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum TreeListState
    {
        Regular
    }

    public enum HitInfoType
    {
        None,
        Cell
    }

    public sealed class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node)
        {
            Node = node;
            HitInfoType = node == null ? HitInfoType.None : HitInfoType.Cell;
        }

        public HitInfoType HitInfoType { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    public sealed class AppearanceObject
    {
        public Font Font { get; set; }
    }

    public sealed class TreeListOptionsBehavior
    {
        public bool Editable { get; set; }
    }

    public sealed class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public sealed class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; }
    }

    public sealed class BeforeExpandEventArgs : EventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public sealed class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        internal GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, Font font)
        {
            Node = node;
            Column = column;
            Appearance = new AppearanceObject { Font = font };
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public sealed class TreeList : TreeView, ISupportInitialize
    {
        public TreeList()
        {
            Columns = new TreeListColumnCollection();
            LookAndFeel = new UserLookAndFeel();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsView = new TreeListOptionsView();
        }

        /// <summary>
        /// Raised before a node expands.
        /// </summary>
        public new event BeforeExpandEventHandler BeforeExpand;

        /// <summary>
        /// Raised for each cell of a new node; a font set there is used for the node.
        /// </summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public TreeListColumnCollection Columns { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }

        public ImageList SelectImageList
        {
            get { return ImageList; }
            set { ImageList = value; }
        }

        /// <summary>
        /// State is fixed at Regular in this stub, unlike the DevExpress TreeList, which reports
        /// other states, for instance while a cell is being edited.
        /// </summary>
        public TreeListState State
        {
            get { return TreeListState.Regular; }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        /// <summary>
        /// Selection here holds at most the focused node, unlike DevExpress, where it can hold
        /// several nodes when multiple selection is enabled.
        /// </summary>
        public List<TreeListNode> Selection
        {
            get
            {
                List<TreeListNode> selection = new List<TreeListNode>();
                if (FocusedNode != null)
                    selection.Add(FocusedNode);
                return selection;
            }
        }

        /// <summary>
        /// Adds a node showing the cells, under the root when parentNode is null.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode((object[])nodeData);
            if (parentNode == null)
                Nodes.Add(node);
            else
                parentNode.Nodes.Add(node);

            foreach (TreeListColumn column in Columns)
            {
                GetCustomNodeCellStyleEventArgs e = new GetCustomNodeCellStyleEventArgs(node, column, Font);
                if (NodeCellStyle != null)
                    NodeCellStyle(this, e);
                if (e.Appearance.Font != Font)
                    node.NodeFont = e.Appearance.Font;
            }
            return node;
        }

        public void ClearNodes()
        {
            Nodes.Clear();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        /// <summary>
        /// Hit info here is only None or Cell, taken from the node under the point, unlike
        /// DevExpress, which also reports columns, buttons and other parts of the control.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return new TreeListHitInfo(HitTest(point).Node as TreeListNode);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (BeforeExpand != null)
                BeforeExpand(this, new BeforeExpandEventArgs((TreeListNode)e.Node));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
