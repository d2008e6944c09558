/*
 * Find dialog over the owner HostForm's tree. The first Find collects all matching nodes and
 * selects the first, later clicks cycle through them and wrap, and editing the text discards the
 * matches so the next click searches again. It holds the owner's dispatch lock while open and
 * reuses the last bounds and search text through static fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

sealed public class SearchForm : Form
{
	private static Point cachedLocation = Point.Empty;
	private static Size cachedSize = Size.Empty;
	private static string cachedText = string.Empty;
	/// <summary>
	/// Null means not yet searched for the current text; an empty array means searched with nothing
	/// found.
	/// </summary>
	private TreeNode[] resultsNodes;
	private int findResultIndex;
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TabControl tabContainer;
	private System.Windows.Forms.TabPage findPage;
	private System.Windows.Forms.Label textLabel;
	private System.Windows.Forms.TextBox findTextbox;
	private System.Windows.Forms.Button findNextButton;
	private System.Windows.Forms.Button cancelButton;

	public SearchForm()
	{
		InitializeComponent();
	}

	void FindDialog_Load(object sender, EventArgs eventArgs)
	{
		HostForm browser = Owner as HostForm;
		
		browser.SetDispatchLock(true);
		
		if (cachedLocation.IsEmpty)
		{
			// Default placement centres the dialog horizontally on the owner and puts its top just
			// below the owner's title bar.
			int x = browser.Location.X + (browser.Width / 2);
			int y = browser.Location.Y + (browser.Height - browser.ClientRectangle.Height - browser.Margin.Bottom);
			Point location = new Point(x - (Width / 2), y);
			Location = location;
		}
		else
		{
			Location = cachedLocation;
			Size = cachedSize;
		}
		
		// Setting Text raises TextChanged, which clears resultsNodes, so the restored text is
		// searched afresh.
		findTextbox.Text = cachedText;
		findTextbox.Select();
	}

	void FindDialog_FormClosing(object sender, FormClosingEventArgs e)
	{
		HostForm browser = Owner as HostForm;
		
		browser.SetDispatchLock(false);
		
		cachedLocation = Location;
		cachedSize = Size;
	}

	void closeButton_Click(object sender, EventArgs e)
	{
		Close();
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
	/// Find is the AcceptButton, so Enter steps through the results; with 3 matches at index 2, the
	/// next click wraps to index 0.
	/// </summary>
	void InitializeComponent()
	{
		this.tabContainer = new System.Windows.Forms.TabControl();
		this.findPage = new System.Windows.Forms.TabPage();
		this.cancelButton = new System.Windows.Forms.Button();
		this.findNextButton = new System.Windows.Forms.Button();
		this.findTextbox = new System.Windows.Forms.TextBox();
		this.textLabel = new System.Windows.Forms.Label();
		this.tabContainer.SuspendLayout();
		this.findPage.SuspendLayout();
		this.SuspendLayout();
		// 
		// tabContainer
		// 
		this.tabContainer.Controls.Add(this.findPage);
		this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabContainer.Location = new System.Drawing.Point(0, 0);
		this.tabContainer.Name = "tabContainer";
		this.tabContainer.SelectedIndex = 0;
		this.tabContainer.Size = new System.Drawing.Size(292, 139);
		this.tabContainer.TabIndex = 0;
		// 
		// findPage
		// 
		this.findPage.Controls.Add(this.cancelButton);
		this.findPage.Controls.Add(this.findNextButton);
		this.findPage.Controls.Add(this.findTextbox);
		this.findPage.Controls.Add(this.textLabel);
		this.findPage.Location = new System.Drawing.Point(4, 22);
		this.findPage.Name = "findPage";
		this.findPage.Padding = new System.Windows.Forms.Padding(3);
		this.findPage.Size = new System.Drawing.Size(284, 113);
		this.findPage.TabIndex = 0;
		this.findPage.Text = "Поиск";
		this.findPage.UseVisualStyleBackColor = true;
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(102, 69);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 6;
		this.cancelButton.Text = "Отмена";
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
		// 
		// findNextButton
		// 
		this.findNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.findNextButton.Location = new System.Drawing.Point(183, 69);
		this.findNextButton.Name = "findNextButton";
		this.findNextButton.Size = new System.Drawing.Size(75, 23);
		this.findNextButton.TabIndex = 7;
		this.findNextButton.Text = "Найти";
		this.findNextButton.UseVisualStyleBackColor = true;
		this.findNextButton.Click += new System.EventHandler(
			delegate(System.Object senderObject, EventArgs eventArgs)
			{
				if (findTextbox.Text.Length == 0)
				{
					return;
				}
				
				if (resultsNodes == null)
				{
					HostForm browser = Owner as HostForm;
					resultsNodes = browser.FindAllNodesWithText(findTextbox.Text);
					if (resultsNodes.Length == 0)
						MessageBox.Show(Resources.GetNothingFoundMessage(), Resources.GetNoticeCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
					else
					{
						findResultIndex = 0;
						resultsNodes[findResultIndex].TreeView.SelectedNode = resultsNodes[findResultIndex];
					}
					cachedText = findTextbox.Text;
					return;
				}
				
				if (resultsNodes.Length == 0)
					return;
				
				if (findResultIndex < resultsNodes.Length - 1)
					findResultIndex++;
				else
					findResultIndex = 0;
				resultsNodes[findResultIndex].TreeView.SelectedNode = resultsNodes[findResultIndex];
		});
		// 
		// findTextbox
		// 
		this.findTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		            | System.Windows.Forms.AnchorStyles.Right)));
		this.findTextbox.Location = new System.Drawing.Point(73, 27);
		this.findTextbox.Name = "findTextbox";
		this.findTextbox.Size = new System.Drawing.Size(185, 20);
		this.findTextbox.TabIndex = 5;
		this.findTextbox.TextChanged += new System.EventHandler(
			delegate(System.Object senderObject, EventArgs eventArgs)
			{
				resultsNodes = null;
		});
		// 
		// textLabel
		// 
		this.textLabel.AutoSize = true;
		this.textLabel.Location = new System.Drawing.Point(16, 31);
		this.textLabel.Name = "textLabel";
		this.textLabel.Size = new System.Drawing.Size(38, 13);
		this.textLabel.TabIndex = 4;
		this.textLabel.Text = "Текст:";
		// 
		// SearchForm
		// 
		this.AcceptButton = this.findNextButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(292, 139);
		this.Controls.Add(this.tabContainer);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(300, 165);
		this.Name = "FindDialog";
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Поиск в дереве объектов";
		this.Load += new System.EventHandler(this.FindDialog_Load);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindDialog_FormClosing);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(
			delegate(object senderObject, HelpEventArgs hlpevent)
			{
				Help.ShowHelp(this, StringResolver.ResolveString(-1925000372), HelpNavigator.Topic, StringResolver.ResolveString(-1924997698));
		});
		this.tabContainer.ResumeLayout(false);
		this.findPage.ResumeLayout(false);
		this.findPage.PerformLayout();
		this.ResumeLayout(false);
	}
}
