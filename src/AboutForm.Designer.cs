using System;
using System.Windows.Forms;

public sealed partial class AboutForm : Form
{
    System.ComponentModel.IContainer _components;
    PictureBox pictureBoxProdLogo;
    Button buttonOK;
    Label labelAppName;
    Label labelAppVersion;
    RichTextBox richTextBoxAbout1;
    Label labelProdInfo;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
        this.pictureBoxProdLogo = new System.Windows.Forms.PictureBox();
        this.buttonOK = new System.Windows.Forms.Button();
        this.labelAppName = new System.Windows.Forms.Label();
        this.labelAppVersion = new System.Windows.Forms.Label();
        this.richTextBoxAbout1 = new System.Windows.Forms.RichTextBox();
        this.labelProdInfo = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProdLogo)).BeginInit();
        this.SuspendLayout();
        // 
        // pictureBoxProdLogo
        // 
        this.pictureBoxProdLogo.Image = Resources.GetProductLogo();
        this.pictureBoxProdLogo.Location = new System.Drawing.Point(13, 13);
        this.pictureBoxProdLogo.Name = "pictureBoxProdLogo";
        this.pictureBoxProdLogo.Size = new System.Drawing.Size(115, 115);
        this.pictureBoxProdLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBoxProdLogo.TabIndex = 0;
        this.pictureBoxProdLogo.TabStop = false;
        // 
        // buttonOK
        // 
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonOK.Location = new System.Drawing.Point(358, 249);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(75, 23);
        this.buttonOK.TabIndex = 1;
        this.buttonOK.Text = "&OK";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.OnClick_OK);
        // 
        // labelAppName
        // 
        this.labelAppName.AutoSize = true;
        this.labelAppName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelAppName.Location = new System.Drawing.Point(135, 13);
        this.labelAppName.Name = "labelAppName";
        this.labelAppName.Size = new System.Drawing.Size(82, 18);
        this.labelAppName.TabIndex = 2;
        this.labelAppName.Text = "Application Name";
        // 
        // labelAppVersion
        // 
        this.labelAppVersion.AutoSize = true;
        this.labelAppVersion.Location = new System.Drawing.Point(138, 40);
        this.labelAppVersion.Name = "labelAppVersion";
        this.labelAppVersion.Size = new System.Drawing.Size(42, 13);
        this.labelAppVersion.TabIndex = 3;
        this.labelAppVersion.Text = "version";
        // 
        // richTextBoxAbout1
        // 
        this.richTextBoxAbout1.BackColor = System.Drawing.SystemColors.Control;
        this.richTextBoxAbout1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxAbout1.Location = new System.Drawing.Point(141, 88);
        this.richTextBoxAbout1.Name = "richTextBoxAbout";
        this.richTextBoxAbout1.Size = new System.Drawing.Size(292, 96);
        this.richTextBoxAbout1.TabIndex = 4;
        this.richTextBoxAbout1.Text = "";
        this.richTextBoxAbout1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.linkLabel_Clicked);
        // 
        // labelProdInfo
        // 
        this.labelProdInfo.Location = new System.Drawing.Point(10, 200);
        this.labelProdInfo.Name = "labelProdInfo";
        this.labelProdInfo.Size = new System.Drawing.Size(342, 72);
        this.labelProdInfo.TabIndex = 5;
        this.labelProdInfo.Text = "Copyright";
        // 
        // AboutForm
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonOK;
        this.ClientSize = new System.Drawing.Size(445, 284);
        this.Controls.Add(this.labelProdInfo);
        this.Controls.Add(this.richTextBoxAbout1);
        this.Controls.Add(this.labelAppVersion);
        this.Controls.Add(this.labelAppName);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.pictureBoxProdLogo);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ShowAboutboxForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ShowAboutboxForm";
        this.Load += delegate(object sender, EventArgs e)
        {
            this.Text = "About " + Resources.GetApplicationName();

            labelAppName.Text = Resources.GetApplicationName();
            labelAppVersion.Text = "Version " + GetVersion();

            richTextBoxAbout1.Text = Resources.GetAboutText();
            labelProdInfo.Text = Resources.GetProductInfo();
        };
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProdLogo)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
