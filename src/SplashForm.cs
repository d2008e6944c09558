/*
 * Borderless, topmost splash window centred on screen, showing the resource splash image stretched
 * over a 450×300 area with no controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

sealed public class SplashForm : Form
{
	private System.ComponentModel.IContainer components = null;

	public SplashForm()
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
	void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// SplashForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackgroundImage = Resources.GetSplashImage();
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.ClientSize = new System.Drawing.Size(450, 300);
		this.ControlBox = false;
		this.DoubleBuffered = true;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SplashForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "SplashForm";
		this.TopMost = true;
		this.ResumeLayout(false);

	}
}
