/*
 * Event handlers for InfoPanel. Copy puts the hex key into the clipboard. A parent link click
 * reads the StateServerKey that ShowNode stored in the link's Tag and asks the HostForm to select
 * that key in the tree, showing a notice when it cannot.
 */
using System;
using System.Windows.Forms;
using Soss.Client;

/// <summary>
/// Panel showing the details of a selected state server object.
/// </summary>
public sealed partial class InfoPanel : IHostContext
{
    public InfoPanel()
    {
        InitializeComponent();
    }

    void OnCopyFullKey(object sender, EventArgs e)
    {
        Clipboard.SetDataObject(labelKeyInBytesValue.Text, true);
    }

    void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        LinkLabel linkLabel = (LinkLabel)sender;
        // ShowNode sets a Tag only on enabled links, so a link that can be clicked always carries
        // a key.
        StateServerKey key = (StateServerKey)linkLabel.Tag;

        HostForm mainWin = this.ParentForm as HostForm;
        bool resolved = mainWin.ResolveKeyInTree(key);
        if (!resolved)
        {
            MessageBox.Show(Resources.GetKeyNotInTreeMessage(),
                            Resources.GetNoticeCaption(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }
    }
}
