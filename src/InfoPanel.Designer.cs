using System;
using System.Windows.Forms;

public sealed partial class InfoPanel : IHostContext
{
    System.ComponentModel.IContainer _components;

    Label labelTimeoutTimeSpan;
    Label labelKeyReadblValue;
    Label labelObjectSize;

    Label labelIsReplicationAllowed;
    Label labelPreemptionPriority;
    
    Label labelKeyInBytes;
    Label labelTimeoutType;

    Label labelBackingStoreInterval;
    Label labelPersistenceBehavior;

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
    Label label5;

    LinkLabel linkLabelFirstParentKey;
    LinkLabel linkLabelSecondParentKey;
    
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

        labelKeyInBytes = new System.Windows.Forms.Label();
        labelKeyInBytesValue = new System.Windows.Forms.Label();

        labelTimeoutTimeSpan = new System.Windows.Forms.Label();
        labelKeyReadblValue = new System.Windows.Forms.Label();
        labelObjectSize = new System.Windows.Forms.Label();
      
        labelIsReplicationAllowed = new System.Windows.Forms.Label();
        labelPreemptionPriority = new System.Windows.Forms.Label();

        labelTimeoutType = new System.Windows.Forms.Label();
                    
        labelBackingStoreInterval = new System.Windows.Forms.Label();
        labelPersistenceBehavior = new System.Windows.Forms.Label();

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
        label5 = new System.Windows.Forms.Label();

        linkLabelFirstParentKey = new System.Windows.Forms.LinkLabel();
        linkLabelSecondParentKey = new System.Windows.Forms.LinkLabel();
        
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
        // linkLabelFirstParentKey
        // 
        this.linkLabelFirstParentKey.AutoSize = true;
        this.linkLabelFirstParentKey.Location = new System.Drawing.Point(132, 219);
        this.linkLabelFirstParentKey.Name = "linkLabelFirstParentKey";
        this.linkLabelFirstParentKey.Size = new System.Drawing.Size(43, 13);
        this.linkLabelFirstParentKey.TabIndex = 37;
        this.linkLabelFirstParentKey.TabStop = true;
        this.linkLabelFirstParentKey.Text = "FIRST";
        linkLabelFirstParentKey.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
        // 
        // linkLabelSecondParentKey
        // 
        this.linkLabelSecondParentKey.AutoSize = true;
        this.linkLabelSecondParentKey.Location = new System.Drawing.Point(132, 198);
        this.linkLabelSecondParentKey.Name = "linkLabelSecondParentKey";
        this.linkLabelSecondParentKey.Size = new System.Drawing.Size(43, 13);
        this.linkLabelSecondParentKey.TabIndex = 36;
        this.linkLabelSecondParentKey.TabStop = true;
        this.linkLabelSecondParentKey.Text = "SECOND";
        linkLabelSecondParentKey.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
        // 
        // labelBackingStoreInterval
        // 
        this.labelBackingStoreInterval.AutoSize = true;
        this.labelBackingStoreInterval.Location = new System.Drawing.Point(132, 135);
        this.labelBackingStoreInterval.Name = "labelBackingStoreInterval";
        this.labelBackingStoreInterval.Size = new System.Drawing.Size(37, 13);
        this.labelBackingStoreInterval.TabIndex = 35;
        this.labelBackingStoreInterval.Text = "label1";
        // 
        // labelPersistenceBehavior
        // 
        this.labelPersistenceBehavior.AutoSize = true;
        this.labelPersistenceBehavior.Location = new System.Drawing.Point(132, 114);
        this.labelPersistenceBehavior.Name = "labelPersistenceBehavior";
        this.labelPersistenceBehavior.Size = new System.Drawing.Size(55, 13);
        this.labelPersistenceBehavior.TabIndex = 34;
        this.labelPersistenceBehavior.Text = "label18";
        // 
        // labelPreemptionPriority
        // 
        this.labelPreemptionPriority.AutoSize = true;
        this.labelPreemptionPriority.Location = new System.Drawing.Point(132, 93);
        this.labelPreemptionPriority.Name = "labelPreemptionPriority";
        this.labelPreemptionPriority.Size = new System.Drawing.Size(64, 13);
        this.labelPreemptionPriority.TabIndex = 33;
        this.labelPreemptionPriority.Text = "label17";
        // 
        // labelIsReplicationAllowed
        // 
        this.labelIsReplicationAllowed.AutoSize = true;
        this.labelIsReplicationAllowed.Location = new System.Drawing.Point(132, 72);
        this.labelIsReplicationAllowed.Name = "labelIsReplicationAllowed";
        this.labelIsReplicationAllowed.Size = new System.Drawing.Size(41, 13);
        this.labelIsReplicationAllowed.TabIndex = 32;
        this.labelIsReplicationAllowed.Text = "label16";
        // 
        // labelTimeoutType
        // 
        this.labelTimeoutType.AutoSize = true;
        this.labelTimeoutType.Location = new System.Drawing.Point(132, 51);
        this.labelTimeoutType.Name = "labelTimeoutType";
        this.labelTimeoutType.Size = new System.Drawing.Size(25, 13);
        this.labelTimeoutType.TabIndex = 31;
        this.labelTimeoutType.Text = "label";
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
        // labelKeyInBytes
        // 
        this.labelKeyInBytes.AutoSize = true;
        this.labelKeyInBytes.Location = new System.Drawing.Point(132, 9);
        this.labelKeyInBytes.Name = "linkLabelKeyInBytes";
        this.labelKeyInBytes.Size = new System.Drawing.Size(56, 13);
        this.labelKeyInBytes.TabIndex = 29;
        this.labelKeyInBytes.Text = "labelKeyInBytes";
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
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(9, 9);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(72, 13);
        this.label5.TabIndex = 20;
        this.label5.Text = "Key In Bytes";
        // 
        // labelTimeoutTimeSpan
        // 
        this.labelTimeoutTimeSpan.AutoSize = true;
        this.labelTimeoutTimeSpan.Location = new System.Drawing.Point(132, 177);
        this.labelTimeoutTimeSpan.Name = "labelTimeoutTimeSpan";
        this.labelTimeoutTimeSpan.Size = new System.Drawing.Size(108, 13);
        this.labelTimeoutTimeSpan.TabIndex = 43;
        this.labelTimeoutTimeSpan.Text = "labelTimeoutTimeSpan";
        // 
        // labelKeyReadblValue
        // 
        this.labelKeyReadblValue.AutoSize = true;
        this.labelKeyReadblValue.Location = new System.Drawing.Point(132, 156);
        this.labelKeyReadblValue.Name = "labelKeyReadblValue";
        this.labelKeyReadblValue.Size = new System.Drawing.Size(100, 13);
        this.labelKeyReadblValue.TabIndex = 42;
        this.labelKeyReadblValue.Text = "labelKeyResolvable";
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

        this.Controls.Add(labelTimeoutTimeSpan);
        this.Controls.Add(labelKeyReadblValue);
        this.Controls.Add(labelObjectSize);
        this.Controls.Add(labelKeyValue);
        this.Controls.Add(NotesValue);
        this.Controls.Add(labelKeyText);
        this.Controls.Add(linkLabelFirstParentKey);
        this.Controls.Add(linkLabelSecondParentKey);
        this.Controls.Add(labelBackingStoreInterval);
        this.Controls.Add(labelPersistenceBehavior);
        this.Controls.Add(labelPreemptionPriority);
        this.Controls.Add(labelIsReplicationAllowed);
        this.Controls.Add(labelTimeoutType);
        this.Controls.Add(labelKeyInBytesValue);
        this.Controls.Add(labelKeyInBytes);
        this.Controls.Add(labelBackingStoreIntervalLabel);
        this.Controls.Add(labelTimeoutTimeSpanLabel);
        this.Controls.Add(labelPersistenceBehaviorLabel);
        this.Controls.Add(labelPreemptionPriorityLabel);
        this.Controls.Add(labelIsReplicationAllowedLabel);
        this.Controls.Add(labelTimeoutTypeLabel);
        this.Controls.Add(labelIsAbsoluteTimeoutLabel);
        this.Controls.Add(labelObjectSizeLabel);
        this.Controls.Add(label5);
        this.Name = "UserControlSelectedServerInformation";
        this.Size = new System.Drawing.Size(376, 305);

        this.contextMenu_labelKeyValue.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
