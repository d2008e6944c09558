/*
 * A small fixed tool window that stacks a message label, a progress bar and a Cancel button in a
 * single-column table. The Cancel button is both the form's CancelButton and returns
 * DialogResult.Cancel, so Esc or a click closes a modal dialog with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary  ;
using System.Security.Policy;
using Soss.Client;

//--------------------------------------------------------------------------
public sealed class ProgressDialog : System.Windows.Forms.Form 
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ProgressBar progressBar1;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.TableLayoutPanel layout;

	//--------------------------------------------------------------------------
	public ProgressDialog( string title, string message )
	{
		InitializeComponent();
		// Set after InitializeComponent so the caller's title and message replace the placeholder
		// texts.
		this.Text = title;
		label1.Text = message;
	}

	//--------------------------------------------------------------------------
	protected override void Dispose( bool disposing ) 
	{
		if( disposing && ( components != null ) )
			components.Dispose();			
		base.Dispose( disposing );
	}

	//--------------------------------------------------------------------------
	private void InitializeComponent() 
	{
		progressBar1 = new System.Windows.Forms.ProgressBar();
		label1 = new System.Windows.Forms.Label();
		cancelButton = new System.Windows.Forms.Button();
		layout = new System.Windows.Forms.TableLayoutPanel();
		
		layout.SuspendLayout();
		this.SuspendLayout();

		progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
		progressBar1.Location = new System.Drawing.Point(3, 33);
		progressBar1.Name = "progressBar1";
		progressBar1.Size = new System.Drawing.Size(324, 23);
		progressBar1.TabIndex = 0;

		label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(3, 8);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(102, 13);
		label1.TabIndex = 1;
		label1.Text = "label1";
		label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(252, 70);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new System.Drawing.Size(75, 23);
		cancelButton.TabIndex = 2;
		cancelButton.Text = "&Cancel";
		cancelButton.UseVisualStyleBackColor = true;

		layout.AutoSize = true;
		layout.ColumnCount = 1;
		layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		layout.Controls.Add(progressBar1, 0, 1);
		layout.Controls.Add(label1, 0, 0);
		layout.Controls.Add(cancelButton, 0, 2);
		layout.Dock = System.Windows.Forms.DockStyle.Fill;
		layout.Location = new System.Drawing.Point(0, 0);
		layout.Name = "layout";
		layout.RowCount = 3;
		layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
		layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		layout.Size = new System.Drawing.Size(330, 104);
		layout.TabIndex = 3;
		
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoSize = true;
		this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(330, 104);
		this.ControlBox = false;
		this.Controls.Add(this.layout);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DotNetBrowser";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "DotNetBrowser";

		this.Load += new System.EventHandler( 
			delegate( object sender, EventArgs e )
			{
			}
		);

		layout.ResumeLayout(false);
		layout.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}   

	// Public interface.
	public int GetProgressValue()
	{
		return progressBar1.Value;
	}

	public void SetProgressValue( int value )
	{
		// ProgressBar rejects values outside Minimum..Maximum (0..100 unless changed) with an
		// exception.
		progressBar1.Value = value;
	}
}
