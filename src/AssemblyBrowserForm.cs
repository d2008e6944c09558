/*
 * Tool window that lists the user-loaded assemblies present in the current AppDomain, and lets the
 * user load more from disk or mark listed ones for removal. Both actions work on the collection
 * returned by HostForm.GetUserAssemblies(), which is keyed by assembly full name, and
 * fillAssemblyList rebuilds the view from it. While open, the form holds the owner's dispatch
 * lock, taken in Load and released in FormClosing, so it must be shown with a HostForm as Owner.
 * Bounds, last folder and sort state live in static fields and carry over to the next instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DotNetBrowser;

sealed public class AssemblyBrowserForm : Form
{
	/// <summary>
	/// Empty until the first close, and Load uses IsEmpty to choose between default placement and
	/// the remembered bounds.
	/// </summary>
	private static Point cachedLocation = Point.Empty;
	private static Size cachedSize = Size.Empty;
	private static string cachedInitialDirectory;
	/// <summary>
	/// Static event shared by all instances and raised after every Load button click; the add and
	/// remove methods are synchronized on the type.
	/// </summary>
	private static EventHandler assemblyListUpdatedHandler;
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ListView assemblyList;
	private System.Windows.Forms.ColumnHeader nameColumn;
	private System.Windows.Forms.ColumnHeader versionColumn;
	private System.Windows.Forms.ColumnHeader locationColumn;
	private System.Windows.Forms.Button loadButton;
	private System.Windows.Forms.Button removeButton;
	private System.Windows.Forms.ImageList imageList;
	private System.Windows.Forms.OpenFileDialog assemblyFileDialog;
	private System.Windows.Forms.Button closeButton;
	private System.Windows.Forms.Label hintLabel;
	private static int selectedColumn = 0;
	private static SortOrder sortColumnOrder = SortOrder.None;

	public AssemblyBrowserForm()
	{
		InitializeComponent();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void AddRefreshListener(EventHandler handler)
	{
		assemblyListUpdatedHandler += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void RemoveRefreshListener(EventHandler handler)
	{
		assemblyListUpdatedHandler -= handler;
	}

	/// <summary>
	/// Rebuilds the list from the AppDomain's loaded assemblies, keeping only those registered as
	/// user assemblies and not marked for removal; Tag carries the full name that
	/// removeButton_Click uses as the lookup key.
	/// </summary>
	private void fillAssemblyList()
	{
		assemblyList.Items.Clear();
		Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
		foreach (Assembly asm in asms)
		{
			string[] parts = new string[assemblyList.Columns.Count];
			parts[0] = asm.GetName().Name;
			parts[1] = asm.GetName().Version.ToString();
			// Location is not available for dynamic assemblies, so their column stays blank.
			parts[2] = asm.IsDynamic ? "" : asm.Location;
			ListViewItem item = new ListViewItem(parts);
			item.ToolTipText = asm.FullName;
			item.Tag = asm.FullName;
			if (HostForm.GetUserAssemblies().ContainsKey(asm.FullName)
			    && !HostForm.GetUserAssemblies()[asm.FullName].MarkedForRemoval)
			{
				item.ImageIndex = 0;
				assemblyList.Items.Add(item);
			}
		}
	}

	void AssemblyBrowserForm_Load(object sender, EventArgs eventArgs)
	{
		HostForm browser = Owner as HostForm;
		
		browser.SetDispatchLock(true);
		
		if (cachedLocation.IsEmpty)
		{
			// Default placement aligns the window's right edge with the owner's right edge less
			// its margin; for example, owner X 100, Width 800, Margin.Right 3 and an own Width of
			// 480 give Left 417, and the top sits below the owner's title bar and border.
			int x = browser.Location.X + browser.Width - browser.Margin.Right;
			int y = browser.Location.Y + (browser.Height - browser.ClientRectangle.Height - browser.Margin.Bottom);
			Point location = new Point(x - Width, y);
			Location = location;
		}
		else
		{
			Location = cachedLocation;
			Size = cachedSize;
		}
		
		fillAssemblyList();
	}

	void AssemblyBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		HostForm browser = Owner as HostForm;
		
		browser.SetDispatchLock(false);
		
		cachedLocation = Location;
		cachedSize = Size;
	}

	private void loadButton_Click(object sender, EventArgs eventArgs)
	{
		if (cachedInitialDirectory == null)
		{
			cachedInitialDirectory = RuntimeEnvironment.GetRuntimeDirectory();
		}
			
		assemblyFileDialog.InitialDirectory = cachedInitialDirectory;
			
		// Each selected file is handled on its own, and once handled its folder becomes the
		// dialog's next starting directory; a file that is not an assembly skips straight to the
		// next one.
		if (assemblyFileDialog.ShowDialog() == DialogResult.OK)
		{
			foreach (string path in assemblyFileDialog.FileNames)
			{
				System.IO.FileInfo finfo = new System.IO.FileInfo(path);
				try
				{
					Assembly assembly = Assembly.LoadFrom(path);
					HostForm.GetUserAssemblies().Add(assembly.FullName,
					                                    new UserAssembly(assembly, path, false));
					
				}
				catch (BadImageFormatException)
				{
					MessageBox.Show(String.Format(Resources.GetNotAnAssemblyFormat(), finfo.Name),
					                Resources.GetLoadAssemblyCaption(), 
					                MessageBoxButtons.OK, MessageBoxIcon.Warning);
					continue;
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message,
					                Resources.GetLoadAssemblyCaption(),
					                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				cachedInitialDirectory = finfo.DirectoryName;
			}
			
			fillAssemblyList();
		}
		
		assemblyListUpdatedHandler(this, new EventArgs());
	}

	void removeButton_Click(object sender, EventArgs eventArgs)
	{
		int removedCount = 0;
		foreach (ListViewItem item in assemblyList.SelectedItems)
		{
			if (HostForm.GetUserAssemblies().ContainsKey(item.Tag.ToString()))
			{
				// The entry is only flagged, not deleted; fillAssemblyList skips flagged entries,
				// so the assembly stays hidden after a rebuild.
				HostForm.GetUserAssemblies()[item.Tag.ToString()].MarkedForRemoval = true;
				item.Remove();
				removedCount++;
			}
			else
				MessageBox.Show(String.Format(Resources.GetCannotRemoveAssemblyFormat(), item.Text), Resources.GetRemoveAssemblyCaption(),
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		if (removedCount > 0)
		{
			MessageBox.Show(Resources.GetAssembliesRemovedMessage(), Resources.GetRemoveAssemblyCaption(),
			                MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	void AssemblyBrowserForm_HelpRequested(object senderObject, HelpEventArgs hlpevent)
	{
		Help.ShowHelp(this, StringResolver.ResolveString(-1925000372), HelpNavigator.Topic, 
		              StringResolver.ResolveString(-1925000364));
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
	/// Wires the header click: clicking the current sort column toggles the direction and another
	/// column starts Ascending, so name, name, version gives Ascending, Descending, Ascending, and
	/// each click installs a new ColumnSorter that reads the column Tag.
	/// </summary>
	void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssemblyBrowserForm));
		this.assemblyList = new System.Windows.Forms.ListView();
		this.nameColumn = new System.Windows.Forms.ColumnHeader();
		this.versionColumn = new System.Windows.Forms.ColumnHeader();
		this.locationColumn = new System.Windows.Forms.ColumnHeader();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.loadButton = new System.Windows.Forms.Button();
		this.removeButton = new System.Windows.Forms.Button();
		this.assemblyFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.closeButton = new System.Windows.Forms.Button();
		this.hintLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// assemblyList
		// 
		this.assemblyList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		            | System.Windows.Forms.AnchorStyles.Left) 
		            | System.Windows.Forms.AnchorStyles.Right)));
		this.assemblyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		            this.nameColumn,
		            this.versionColumn,
		            this.locationColumn});
		this.assemblyList.HideSelection = false;
		this.assemblyList.Location = new System.Drawing.Point(13, 13);
		this.assemblyList.Name = StringResolver.ResolveString(-1925000439);
		this.assemblyList.ShowItemToolTips = true;
		this.assemblyList.Size = new System.Drawing.Size(442, 242);
		this.assemblyList.SmallImageList = this.imageList;
		this.assemblyList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.assemblyList.TabIndex = 0;
		this.assemblyList.UseCompatibleStateImageBehavior = false;
		this.assemblyList.View = System.Windows.Forms.View.Details;
		this.assemblyList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(
			delegate(object senderObject, ColumnClickEventArgs eventArgs)
			{
				if (eventArgs.Column == selectedColumn)
				{
					if (sortColumnOrder == SortOrder.Ascending)
						sortColumnOrder = SortOrder.Descending;
					else
						sortColumnOrder = SortOrder.Ascending;
				}
				else
					sortColumnOrder = SortOrder.Ascending;
				
				selectedColumn = eventArgs.Column;
				assemblyList.ListViewItemSorter = new ColumnSorter(selectedColumn, sortColumnOrder, assemblyList);
		});
		// 
		// nameColumn
		// 
		this.nameColumn.Tag = StringResolver.ResolveString(-1925000420);
		this.nameColumn.Text = StringResolver.ResolveString(-1925000403);
		this.nameColumn.Width = 193;
		// 
		// versionColumn
		// 
		this.versionColumn.Tag = StringResolver.ResolveString(-1925000420);
		this.versionColumn.Text = StringResolver.ResolveString(-1925000399);
		this.versionColumn.Width = 67;
		// 
		// locationColumn
		// 
		this.locationColumn.Tag = StringResolver.ResolveString(-1925000420);
		this.locationColumn.Text = StringResolver.ResolveString(-1925000241);
		this.locationColumn.Width = 145;
		// 
		// imageList
		// 
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringResolver.ResolveString(-1925000230))));
		this.imageList.TransparentColor = System.Drawing.Color.Magenta;
		this.imageList.Images.SetKeyName(0, StringResolver.ResolveString(-1925000194));
		this.imageList.Images.SetKeyName(1, StringResolver.ResolveString(-1925000319));
		// 
		// loadButton
		// 
		this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.loadButton.Location = new System.Drawing.Point(13, 281);
		this.loadButton.Name = StringResolver.ResolveString(-1925000304);
		this.loadButton.Size = new System.Drawing.Size(75, 23);
		this.loadButton.TabIndex = 1;
		this.loadButton.Text = StringResolver.ResolveString(-1925000275);
		this.loadButton.UseVisualStyleBackColor = true;
		this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
		// 
		// removeButton
		// 
		this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.removeButton.Location = new System.Drawing.Point(94, 281);
		this.removeButton.Name = StringResolver.ResolveString(-1925000261);
		this.removeButton.Size = new System.Drawing.Size(75, 23);
		this.removeButton.TabIndex = 2;
		this.removeButton.Text = StringResolver.ResolveString(-1925000629);
		this.removeButton.UseVisualStyleBackColor = true;
		this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
		// 
		// assemblyFileDialog
		// 
		this.assemblyFileDialog.Filter = StringResolver.ResolveString(-1925000615);
		this.assemblyFileDialog.Multiselect = true;
		this.assemblyFileDialog.Title = StringResolver.ResolveString(-1925000696);
		// 
		// closeButton
		// 
		this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.closeButton.Location = new System.Drawing.Point(380, 281);
		this.closeButton.Name = StringResolver.ResolveString(-1925000682);
		this.closeButton.Size = new System.Drawing.Size(75, 23);
		this.closeButton.TabIndex = 3;
		this.closeButton.Text = "Отмена";
		this.closeButton.UseVisualStyleBackColor = true;
		this.closeButton.Click += new System.EventHandler(
			delegate(System.Object senderObject, EventArgs eventArgs)
			{
				Close();
		});
		// 
		// hintLabel
		// 
		this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
		            | System.Windows.Forms.AnchorStyles.Right)));
		this.hintLabel.AutoSize = true;
		this.hintLabel.Location = new System.Drawing.Point(13, 262);
		this.hintLabel.Name = StringResolver.ResolveString(-1925000654);
		this.hintLabel.Size = new System.Drawing.Size(432, 13);
		this.hintLabel.TabIndex = 4;
		this.hintLabel.Text = StringResolver.ResolveString(-1925000512);
		// 
		// AssemblyBrowserForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.closeButton;
		this.ClientSize = new System.Drawing.Size(467, 314);
		this.Controls.Add(this.hintLabel);
		this.Controls.Add(this.closeButton);
		this.Controls.Add(this.removeButton);
		this.Controls.Add(this.loadButton);
		this.Controls.Add(this.assemblyList);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(269, 177);
		this.Name = StringResolver.ResolveString(-1925000541);
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.Text = StringResolver.ResolveString(-1925000888);
		this.Load += new System.EventHandler(this.AssemblyBrowserForm_Load);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssemblyBrowserForm_FormClosing);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AssemblyBrowserForm_HelpRequested);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
