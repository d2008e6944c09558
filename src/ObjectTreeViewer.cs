/*
 * Displays any object graph as a tree that expands as the user opens it. SetRootObject stores the
 * root and rebuilds the tree. The root's children and grandchildren are built at once, and after
 * that the BeforeExpand handler fills each child of the opening node that has no children yet.
 * Populate picks a node's children by the runtime kind of its Tag: dictionary, session item
 * collection, other enumerable, or public properties. NormalizeTag formats each value for the node
 * text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms; 
using System.Reflection;
using System.Web.SessionState;
using System.Web;

//--------------------------------------------------------------------------
// ObjectTreeViewer.
//--------------------------------------------------------------------------
public sealed class ObjectTreeViewer : UserControl
{
	private System.ComponentModel.IContainer components = null;
	private TreeView treeView;
	/// <summary>
	/// Object currently shown; null leaves the tree empty.
	/// </summary>
	private object rootObject;

	//--------------------------------------------------------------------------
	public ObjectTreeViewer()
	{
		InitializeComponent();
	}

	//--------------------------------------------------------------------------
	protected override void Dispose(bool disposing) 
	{
		if( disposing && ( components != null ) )
			components.Dispose();			
		base.Dispose( disposing );
	}

	//--------------------------------------------------------------------------
	private void InitializeComponent() 
	{
		this.treeView = new System.Windows.Forms.TreeView();
		this.SuspendLayout();
		
		this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.treeView.Location = new System.Drawing.Point(0, 0);
		this.treeView.Name = "tr";
		this.treeView.Size = new System.Drawing.Size( 433, 337 );
		this.treeView.TabIndex = 0;

		this.treeView.BeforeExpand += new TreeViewCancelEventHandler( 
			delegate( object sender, TreeViewCancelEventArgs e )
			{
				foreach ( TreeNode child in e.Node.Nodes ) 
				{
					if ( child.Nodes.Count == 0 && child.Tag != null ) 
						Populate( child, false );
				}
			}
		);
		
		this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.treeView);
		this.Name = "Viewer";
		this.Size = new System.Drawing.Size( 433, 337 );
		this.ResumeLayout(false);
	}

	//--------------------------------------------------------------------------
	public object GetRootObject() 
	{
		return rootObject;
	}

	//--------------------------------------------------------------------------
	public void SetRootObject( object o ) 
	{
		rootObject = o;
		PopulateTree();
	}

	//--------------------------------------------------------------------------
	private void PopulateTree()
	{
		treeView.Nodes.Clear();
		// Clearing comes first, so a null root gives an empty tree rather than the previous one.
		if ( rootObject == null ) return;

		TreeNode node = new TreeNode();

		node.Tag = rootObject;
		node.Text = rootObject.GetType().ToString() + " instance: " + NormalizeTag( rootObject );			
		treeView.Nodes.Add( node );

		// nested = true builds two levels, so the root's children already show expand glyphs; the
		// expansion handler then keeps the tree one level ahead of what is open.
		Populate( node, true );

		node.Expand();
	}

	//--------------------------------------------------------------------------
	// Populate node using node's Tag.
	private void Populate( TreeNode node, bool nested ) 
	{
		// Tag must be non-null here: callers skip null tags, and dictionary children hold a boxed
		// DictionaryEntry, which is never null. Strings stop below, before the IEnumerable branch,
		// which would otherwise list their characters.
		Type instType = node.Tag.GetType();

		// Don't populate primitive types and strings.
		if ( instType.IsPrimitive || ( instType == typeof( string ) ) ) 
			return;
	
		if ( node.Tag is IDictionary ) 
		{
			// Populate dictionaries via key/values.
			IDictionary dict = (IDictionary)node.Tag;
			foreach ( DictionaryEntry entry in dict ) 
			{
				TreeNode child = new TreeNode(); 
				// The child keeps the whole entry, so expanding it later goes through the property
				// branch and shows its Key and Value.
				child.Tag = entry;
				child.Text = string.Format( "{0}: {1} object: {2}", 
					NormalizeTag( entry.Key ), entry.Value == null ? "(null)" : entry.Value.GetType().ToString(), 
					NormalizeTag( entry.Value ) );
				node.Nodes.Add( child );
				if ( nested ) 
					Populate( child, false );
			}
		}
		else if ( node.Tag is SessionStateItemCollection ) 
		{
			// Populate SessionStateItemCollection via keys.
			SessionStateItemCollection list = (SessionStateItemCollection)node.Tag;
			// This branch comes before the general IEnumerable branch, which this collection also
			// satisfies, so items are listed by key instead of by position.
			foreach ( string key in list ) 
			{
				TreeNode child = new TreeNode();
				child.Tag = list[ key ];
				child.Text = string.Format( "{0}: {1} object: {2}", 
					NormalizeTag( key ), list[ key ] == null ? "(null)" : list[ key ].GetType().ToString(), 
					NormalizeTag( list[ key ] ) );
				if ( nested && child.Tag != null ) 
					Populate( child, false );
				node.Nodes.Add( child );
			}
		}
		else if ( node.Tag is IEnumerable ) 
		{
			IEnumerable list = (IEnumerable)node.Tag;
			int i = 0;
			foreach ( object m in list ) 
			{
				TreeNode child = new TreeNode();
				child.Tag = m;
				// For example, a list {5, 7} gives "0: System.Int32 object: 5" and "1:
				// System.Int32 object: 7"; Int32 is primitive, so neither gets children.
				child.Text = string.Format( "{0}: {1} object: {2}", 
					i, m == null ? "(null)" : m.GetType().ToString(), NormalizeTag( m ) );
				if ( nested && child.Tag != null ) 
					Populate( child, false );
				node.Nodes.Add( child );
				i++;
			}
		}
		else 
		{
			foreach ( PropertyInfo pi in instType.GetProperties() ) 
			{
				// Indexers need arguments, so GetValue with a null index array would fail for
				// them.
				if ( pi.GetIndexParameters().Length > 0 ) continue; // skip
					
				TreeNode child = new TreeNode(); 

				try 
				{
					child.Tag = pi.GetValue( node.Tag, null );
				}
				catch 
				{
					// A getter that throws becomes a string tag, which renders as a leaf.
					child.Tag = "(error accessing object)";
				}

				child.Text = string.Format( "{0}: {1} time: {2}", 
					pi.Name, pi.PropertyType, NormalizeTag( child.Tag ) );

				if ( nested && child.Tag != null ) 
					Populate( child, false );
				
				node.Nodes.Add( child );
			}
		}
	}

	//--------------------------------------------------------------------------
	private string NormalizeTag( object o ) 
	{
		// Collections show only their count, for example "(3 items)". Strings are tested first, so
		// they are quoted instead.
		if ( o == null ) 
			return "(null)";
		else if ( o is string ) 
		{
			string s = o as string;
			// \r\n is replaced before \n, so a Windows line break becomes a single escaped \r\n
			// rather than leaving a raw \r behind; a lone \r is left unchanged.
			s = s.Replace( "\r\n", "\\r\\n" );
			s = s.Replace( "\n", "\\n" );
			s = s.Replace( "\"", "\\\"" );
			return "\"" + s + "\"";
		}
		else if ( o is ICollection ) 
			return string.Format( "({0} items)", ((ICollection)o).Count );
		else 
			return o.ToString();
	}
}
