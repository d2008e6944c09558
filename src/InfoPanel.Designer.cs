using System;
using System.Windows.Forms;

public sealed partial class InfoPanel : IHostContext
{
    System.ComponentModel.IContainer _components;

    Label labelBackingStoreIntervalValue;
    Label labelBackingStoreValue;
    Label labelObjectSize;

    Label labelTimeoutValue;
    Label labelTimeoutTypeValue;
    
    Label labelKeyStringValue;
    Label labelObjectSizeValue;

    Label labelPreemptionPriorityValue;
    Label labelReplicationValue;

    public Label NotesValue;
    Label labelKeyText;
    Label labelKeyValue;

    Label labelObjectSizeLabel;
    Label labelTimeoutTimeSpanLabel;
    Label labelTimeoutTypeLabel;
    Label labelIsAbsoluteTimeoutLabel;
    Label labelIsReplicationAllowedLabel;
    Label labelPreemptionPriorityLabel;
    Label labelPersistenceBehaviorLabel;
    Label labelBackingStoreIntervalLabel;
    Label labelKeyLabel;

    LinkLabel linkLabelSecondParentKey;
    LinkLabel linkLabelFirstParentKey;
    
    ContextMenuStrip contextMenu_labelKeyValue;
    ToolStripMenuItem menuItemCopyFullKey;
    Label labelKeyInBytesValue;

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
        this._components = new System.ComponentModel.Container();

        labelKeyStringValue = new System.Windows.Forms.Label();
        labelKeyInBytesValue = new System.Windows.Forms.Label();

        labelBackingStoreIntervalValue = new System.Windows.Forms.Label();
        labelBackingStoreValue = new System.Windows.Forms.Label();
        labelObjectSize = new System.Windows.Forms.Label();
      
        labelTimeoutValue = new System.Windows.Forms.Label();
        labelTimeoutTypeValue = new System.Windows.Forms.Label();

        labelObjectSizeValue = new System.Windows.Forms.Label();
                    
        labelPreemptionPriorityValue = new System.Windows.Forms.Label();
        labelReplicationValue = new System.Windows.Forms.Label();

        NotesValue = new System.Windows.Forms.Label();
        labelKeyText = new System.Windows.Forms.Label();
        labelKeyValue = new System.Windows.Forms.Label();

        labelObjectSizeLabel = new System.Windows.Forms.Label();
        labelTimeoutTimeSpanLabel = new System.Windows.Forms.Label();
        labelTimeoutTypeLabel = new System.Windows.Forms.Label();
        labelIsAbsoluteTimeoutLabel = new System.Windows.Forms.Label();
        labelIsReplicationAllowedLabel = new System.Windows.Forms.Label();
        labelPreemptionPriorityLabel = new System.Windows.Forms.Label();
        labelPersistenceBehaviorLabel = new System.Windows.Forms.Label();
        labelBackingStoreIntervalLabel = new System.Windows.Forms.Label();
        labelKeyLabel = new System.Windows.Forms.Label();

        linkLabelSecondParentKey = new System.Windows.Forms.LinkLabel();
        linkLabelFirstParentKey = new System.Windows.Forms.LinkLabel();
        
        contextMenu_labelKeyValue = new ContextMenuStrip(_components);
        menuItemCopyFullKey = new System.Windows.Forms.ToolStripMenuItem();

        this.contextMenu_labelKeyValue.SuspendLayout();
        this.SuspendLayout();

        // 
        // NotesValue
        // 
        NotesValue.AutoSize = true;
        NotesValue.Location = new System.Drawing.Point(132, 240);
        NotesValue.Name = "labelObjectType";
        NotesValue.Size = new System.Drawing.Size(53, 13);
        NotesValue.TabIndex = 39;
        NotesValue.Text = "labelValue";
        // 
        // labelKeyText
        // 
        labelKeyText.AutoSize = true;
        labelKeyText.Location = new System.Drawing.Point(9, 240);
        labelKeyText.Name = "labelKeyText";
        labelKeyText.Size = new System.Drawing.Size(68, 13);
        labelKeyText.TabIndex = 38;
        labelKeyText.Text = "Object Type";
        // 
        // linkLabelSecondParentKey
        // 
        this.linkLabelSecondParentKey.AutoSize = true;
        this.linkLabelSecondParentKey.Location = new System.Drawing.Point(132, 219);
        this.linkLabelSecondParentKey.Name = "linkLabelFirstParentKey";
        this.linkLabelSecondParentKey.Size = new System.Drawing.Size(43, 13);
        this.linkLabelSecondParentKey.TabIndex = 37;
        this.linkLabelSecondParentKey.TabStop = true;
        this.linkLabelSecondParentKey.Text = "FIRST";
        linkLabelSecondParentKey.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
        // 
        // linkLabelFirstParentKey
        // 
        this.linkLabelFirstParentKey.AutoSize = true;
        this.linkLabelFirstParentKey.Location = new System.Drawing.Point(132, 198);
        this.linkLabelFirstParentKey.Name = "linkLabelSecondParentKey";
        this.linkLabelFirstParentKey.Size = new System.Drawing.Size(43, 13);
        this.linkLabelFirstParentKey.TabIndex = 36;
        this.linkLabelFirstParentKey.TabStop = true;
        this.linkLabelFirstParentKey.Text = "SECOND";
        linkLabelFirstParentKey.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
        // 
        // labelPreemptionPriorityValue
        // 
        this.labelPreemptionPriorityValue.AutoSize = true;
        this.labelPreemptionPriorityValue.Location = new System.Drawing.Point(132, 135);
        this.labelPreemptionPriorityValue.Name = "labelBackingStoreInterval";
        this.labelPreemptionPriorityValue.Size = new System.Drawing.Size(37, 13);
        this.labelPreemptionPriorityValue.TabIndex = 35;
        this.labelPreemptionPriorityValue.Text = "label1";
        // 
        // labelReplicationValue
        // 
        this.labelReplicationValue.AutoSize = true;
        this.labelReplicationValue.Location = new System.Drawing.Point(132, 114);
        this.labelReplicationValue.Name = "labelPersistenceBehavior";
        this.labelReplicationValue.Size = new System.Drawing.Size(55, 13);
        this.labelReplicationValue.TabIndex = 34;
        this.labelReplicationValue.Text = "label18";
        // 
        // labelTimeoutTypeValue
        // 
        this.labelTimeoutTypeValue.AutoSize = true;
        this.labelTimeoutTypeValue.Location = new System.Drawing.Point(132, 93);
        this.labelTimeoutTypeValue.Name = "labelPreemptionPriority";
        this.labelTimeoutTypeValue.Size = new System.Drawing.Size(64, 13);
        this.labelTimeoutTypeValue.TabIndex = 33;
        this.labelTimeoutTypeValue.Text = "label17";
        // 
        // labelTimeoutValue
        // 
        this.labelTimeoutValue.AutoSize = true;
        this.labelTimeoutValue.Location = new System.Drawing.Point(132, 72);
        this.labelTimeoutValue.Name = "labelIsReplicationAllowed";
        this.labelTimeoutValue.Size = new System.Drawing.Size(41, 13);
        this.labelTimeoutValue.TabIndex = 32;
        this.labelTimeoutValue.Text = "label16";
        // 
        // labelObjectSizeValue
        // 
        this.labelObjectSizeValue.AutoSize = true;
        this.labelObjectSizeValue.Location = new System.Drawing.Point(132, 51);
        this.labelObjectSizeValue.Name = "labelTimeoutType";
        this.labelObjectSizeValue.Size = new System.Drawing.Size(25, 13);
        this.labelObjectSizeValue.TabIndex = 31;
        this.labelObjectSizeValue.Text = "label";
        // 
        // labelKeyInBytesValue
        // 
        this.labelKeyInBytesValue.AutoSize = true;
        this.labelKeyInBytesValue.Location = new System.Drawing.Point(132, 30);
        this.labelKeyInBytesValue.Name = "labelKeyInBytes";
        this.labelKeyInBytesValue.Size = new System.Drawing.Size(58, 13);
        this.labelKeyInBytesValue.TabIndex = 30;
        this.labelKeyInBytesValue.ContextMenuStrip = contextMenu_labelKeyValue;          
        this.labelKeyInBytesValue.Text = "";
        // 
        // contextMenu_labelKeyValue
        // 
        contextMenu_labelKeyValue.Items.AddRange(new ToolStripItem[] { menuItemCopyFullKey });
        contextMenu_labelKeyValue.Name = "contextMenuRefresh";
        contextMenu_labelKeyValue.Size = new System.Drawing.Size(111, 26);
        // 
        // menuItemCopyFullKey
        // 
        this.menuItemCopyFullKey.Image = Resources.GetCopyImage();
        this.menuItemCopyFullKey.Name = "menuItemCopyFullKey";
        this.menuItemCopyFullKey.Size = new System.Drawing.Size(110, 22);
        this.menuItemCopyFullKey.Text = "Copy";
        this.menuItemCopyFullKey.Click += OnCopyFullKey;
        // 
        // labelKeyStringValue
        // 
        this.labelKeyStringValue.AutoSize = true;
        this.labelKeyStringValue.Location = new System.Drawing.Point(132, 9);
        this.labelKeyStringValue.Name = "linkLabelKeyInBytes";
        this.labelKeyStringValue.Size = new System.Drawing.Size(56, 13);
        this.labelKeyStringValue.TabIndex = 29;
        this.labelKeyStringValue.Text = "labelKeyInBytes";
        // 
        // labelBackingStoreIntervalLabel
        // 
        this.labelBackingStoreIntervalLabel.AutoSize = true;
        this.labelBackingStoreIntervalLabel.Location = new System.Drawing.Point(9, 219);
        this.labelBackingStoreIntervalLabel.Name = "labelBackingStoreIntervalLabel";
        this.labelBackingStoreIntervalLabel.Size = new System.Drawing.Size(50, 13);
        this.labelBackingStoreIntervalLabel.TabIndex = 28;
        this.labelBackingStoreIntervalLabel.Text = "labelKey";
        // 
        // labelTimeoutTimeSpanLabel
        // 
        this.labelTimeoutTimeSpanLabel.AutoSize = true;
        this.labelTimeoutTimeSpanLabel.Location = new System.Drawing.Point(9, 198);
        this.labelTimeoutTimeSpanLabel.Name = "labelTimeoutTimeSpanLabel";
        this.labelTimeoutTimeSpanLabel.Size = new System.Drawing.Size(50, 13);
        this.labelTimeoutTimeSpanLabel.TabIndex = 27;
        this.labelTimeoutTimeSpanLabel.Text = "labelEleven";
        // 
        // labelPersistenceBehaviorLabel
        // 
        this.labelPersistenceBehaviorLabel.AutoSize = true;
        this.labelPersistenceBehaviorLabel.Location = new System.Drawing.Point(9, 135);
        this.labelPersistenceBehaviorLabel.Name = "labelPersistenceBehaviorLabel";
        this.labelPersistenceBehaviorLabel.Size = new System.Drawing.Size(97, 13);
        this.labelPersistenceBehaviorLabel.TabIndex = 26;
        this.labelPersistenceBehaviorLabel.Text = "labelPersistenceF";
        // 
        // labelPreemptionPriorityLabel
        // 
        this.labelPreemptionPriorityLabel.AutoSize = true;
        this.labelPreemptionPriorityLabel.Location = new System.Drawing.Point(9, 114);
        this.labelPreemptionPriorityLabel.Name = "labelPreemptionPriorityLabel";
        this.labelPreemptionPriorityLabel.Size = new System.Drawing.Size(91, 13);
        this.labelPreemptionPriorityLabel.TabIndex = 25;
        this.labelPreemptionPriorityLabel.Text = "labelPreemptionE";
        // 
        // labelIsReplicationAllowedLabel
        // 
        this.labelIsReplicationAllowedLabel.AutoSize = true;
        this.labelIsReplicationAllowedLabel.Location = new System.Drawing.Point(9, 93);
        this.labelIsReplicationAllowedLabel.Name = "labelIsReplicationAllowedLabel";
        this.labelIsReplicationAllowedLabel.Size = new System.Drawing.Size(75, 13);
        this.labelIsReplicationAllowedLabel.TabIndex = 24;
        this.labelIsReplicationAllowedLabel.Text = "labelReplicatio";
        // 
        // labelTimeoutTypeLabel
        // 
        this.labelTimeoutTypeLabel.AutoSize = true;
        this.labelTimeoutTypeLabel.Location = new System.Drawing.Point(9, 72);
        this.labelTimeoutTypeLabel.Name = "labelTimeoutTypeLabel";
        this.labelTimeoutTypeLabel.Size = new System.Drawing.Size(48, 13);
        this.labelTimeoutTypeLabel.TabIndex = 23;
        this.labelTimeoutTypeLabel.Text = "labelSeven";
        // 
        // labelIsAbsoluteTimeoutLabel
        // 
        this.labelIsAbsoluteTimeoutLabel.AutoSize = true;
        this.labelIsAbsoluteTimeoutLabel.Location = new System.Drawing.Point(9, 51);
        this.labelIsAbsoluteTimeoutLabel.Name = "labelIsAbsoluteTimeoutLabel";
        this.labelIsAbsoluteTimeoutLabel.Size = new System.Drawing.Size(53, 13);
        this.labelIsAbsoluteTimeoutLabel.TabIndex = 22;
        this.labelIsAbsoluteTimeoutLabel.Text = "labelSix";
        // 
        // labelObjectSizeLabel
        // 
        this.labelObjectSizeLabel.AutoSize = true;
        this.labelObjectSizeLabel.Location = new System.Drawing.Point(9, 30);
        this.labelObjectSizeLabel.Name = "labelObjectSizeLabel";
        this.labelObjectSizeLabel.Size = new System.Drawing.Size(25, 13);
        this.labelObjectSizeLabel.TabIndex = 21;
        this.labelObjectSizeLabel.Text = "labelF";
        // 
        // labelKeyLabel
        // 
        this.labelKeyLabel.AutoSize = true;
        this.labelKeyLabel.Location = new System.Drawing.Point(9, 9);
        this.labelKeyLabel.Name = "label5";
        this.labelKeyLabel.Size = new System.Drawing.Size(72, 13);
        this.labelKeyLabel.TabIndex = 20;
        this.labelKeyLabel.Text = "Key In Bytes";
        // 
        // labelBackingStoreIntervalValue
        // 
        this.labelBackingStoreIntervalValue.AutoSize = true;
        this.labelBackingStoreIntervalValue.Location = new System.Drawing.Point(132, 177);
        this.labelBackingStoreIntervalValue.Name = "labelTimeoutTimeSpan";
        this.labelBackingStoreIntervalValue.Size = new System.Drawing.Size(108, 13);
        this.labelBackingStoreIntervalValue.TabIndex = 43;
        this.labelBackingStoreIntervalValue.Text = "labelTimeoutTimeSpan";
        // 
        // labelBackingStoreValue
        // 
        this.labelBackingStoreValue.AutoSize = true;
        this.labelBackingStoreValue.Location = new System.Drawing.Point(132, 156);
        this.labelBackingStoreValue.Name = "labelKeyReadblValue";
        this.labelBackingStoreValue.Size = new System.Drawing.Size(100, 13);
        this.labelBackingStoreValue.TabIndex = 42;
        this.labelBackingStoreValue.Text = "labelKeyResolvable";
        // 
        // labelObjectSize
        // 
        this.labelObjectSize.AutoSize = true;
        this.labelObjectSize.Location = new System.Drawing.Point(9, 177);
        this.labelObjectSize.Name = "labelObjectSize";
        this.labelObjectSize.Size = new System.Drawing.Size(115, 13);
        this.labelObjectSize.TabIndex = 41;
        this.labelObjectSize.Text = "labelSize";
        // 
        // labelKeyValue
        // 
        this.labelKeyValue.AutoSize = true;
        this.labelKeyValue.Location = new System.Drawing.Point(9, 156);
        this.labelKeyValue.Name = "labelKeyText";
        this.labelKeyValue.Size = new System.Drawing.Size(107, 13);
        this.labelKeyValue.TabIndex = 40;
        this.labelKeyValue.Text = "Readable Key Value";
        // 
        // InfoPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

        this.Controls.Add(labelBackingStoreIntervalValue);
        this.Controls.Add(labelBackingStoreValue);
        this.Controls.Add(labelObjectSize);
        this.Controls.Add(labelKeyValue);
        this.Controls.Add(NotesValue);
        this.Controls.Add(labelKeyText);
        this.Controls.Add(linkLabelSecondParentKey);
        this.Controls.Add(linkLabelFirstParentKey);
        this.Controls.Add(labelPreemptionPriorityValue);
        this.Controls.Add(labelReplicationValue);
        this.Controls.Add(labelTimeoutTypeValue);
        this.Controls.Add(labelTimeoutValue);
        this.Controls.Add(labelObjectSizeValue);
        this.Controls.Add(labelKeyInBytesValue);
        this.Controls.Add(labelKeyStringValue);
        this.Controls.Add(labelBackingStoreIntervalLabel);
        this.Controls.Add(labelTimeoutTimeSpanLabel);
        this.Controls.Add(labelPersistenceBehaviorLabel);
        this.Controls.Add(labelPreemptionPriorityLabel);
        this.Controls.Add(labelIsReplicationAllowedLabel);
        this.Controls.Add(labelTimeoutTypeLabel);
        this.Controls.Add(labelIsAbsoluteTimeoutLabel);
        this.Controls.Add(labelObjectSizeLabel);
        this.Controls.Add(labelKeyLabel);
        this.Name = "UserControlSelectedServerInformation";
        this.Size = new System.Drawing.Size(376, 305);

        this.contextMenu_labelKeyValue.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
