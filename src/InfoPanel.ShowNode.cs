/*
 * Fills InfoPanel with one ObjectNode's key and metadata. The node is kept in _node, and its key
 * and metadata are read through GetKey and GetMetadata. Fixed texts come from StringResolver. Each
 * parent key becomes a link whose Tag holds that key, and linkLabel_LinkClicked in InfoPanel.cs
 * reads it back.
 */
using System;
using System.Windows.Forms;
using Soss.Client;

public sealed partial class InfoPanel : IHostContext
{
    ObjectNode _node;

    /// <summary>
    /// Fills the panel with the details of the given object node.
    /// </summary>
    public override void ShowNode(HostTreeNode node)
    {
        // Only ObjectNode is accepted; the cast throws for any other HostTreeNode.
        _node = (ObjectNode)node;
        StateServerKey key = _node.GetKey();
        
        if (key.IsSessionKey == true) // regular session key
        {
            labelKeyLabel.Text = StringResolver.ResolveString(-1925003366);
        }
        else // sharable sessions and cluster objects
        {
            labelKeyLabel.Text = StringResolver.ResolveString(-1925005180);
        }
        
        // the name/string key value:
        if (_node.HasKeyString())
        {
            // Shows the node's readable key text, or a resolved placeholder when the node only has
            // the hex form.
            labelKeyStringValue.Text = _node.Text;
        }
        else
        {
            labelKeyStringValue.Text = StringResolver.ResolveString(-1925003348);
        }

        // the full key in bytes
        labelKeyInBytesValue.Text = ObjectNode.FormatBytes(key.ToByteArray());
        
        // The object size
        labelObjectSizeValue.Text = (Decimal.Round((decimal)_node.GetMetadata().ObjectSize / 1024, 2)).ToString();

        // The size, computed just above, is bytes over 1024 rounded to two places (1536 bytes
        // shows 1.5). The timeout TimeSpan goes into labelTimeoutValue, and a zero timeout
        // gets an extra resolved suffix.
        labelTimeoutValue.Text = _node.GetMetadata().TimeoutTimeSpan.ToString();
        if (_node.GetMetadata().TimeoutTimeSpan == System.TimeSpan.Zero)
            labelTimeoutValue.Text += StringResolver.ResolveString(-1925003335);

        labelTimeoutTypeValue.Text = _node.GetMetadata().IsAbsoluteTimeout
                                        ? StringResolver.ResolveString(-1924997158) : StringResolver.ResolveString(-1924997172);

        labelReplicationValue.Text = _node.GetMetadata().IsReplicationAllowed
                                        ? StringResolver.ResolveString(-1924997150) : StringResolver.ResolveString(-1924997143);

        labelPreemptionPriorityValue.Text = (_node.GetMetadata().PreemptionPriority == ObjectPreemptionPriority.Low)
                                        ? StringResolver.ResolveString(-1924997248) : StringResolver.ResolveString(-1924997124);

        // Any mode outside the three listed shows the default text.
        switch (_node.GetMetadata().BackingStoreMode)
        {
            case BackingStoreAsyncPolicy.AsyncBackingStore:                
                labelBackingStoreValue.Text = StringResolver.ResolveString(-1924997219); break;
            case BackingStoreAsyncPolicy.AsyncNoBackingStore:
                labelBackingStoreValue.Text = StringResolver.ResolveString(-1924997208); break;
            case BackingStoreAsyncPolicy.Synchronous:
                labelBackingStoreValue.Text = StringResolver.ResolveString(-1924997188); break;
            default:
                labelBackingStoreValue.Text = StringResolver.ResolveString(-1925001005); break;
        }
        
        labelBackingStoreIntervalValue.Text = _node.GetMetadata().BackingStoreInterval.ToString();

        // Parents[0] goes to linkLabelFirstParentKey and Parents[1] to linkLabelSecondParentKey;
        // any further parents are not shown.
        if (_node.GetMetadata().Parents.Count > 0)
        {
            string s = null;
            // The key string is looked up only when the client can be used; when it cannot, or the
            // key has no string form, the link shows the hex bytes.
            if (HostValidator.CanUseSossClient(true))
                s = _node.GetMetadata().Parents[0].GetKeyString();

            if (s != null)
                linkLabelFirstParentKey.Text = s;
            else
                linkLabelFirstParentKey.Text = ObjectNode.FormatBytes(_node.GetMetadata().Parents[0].ToByteArray());

            linkLabelFirstParentKey.Enabled = true;
            linkLabelFirstParentKey.Tag = _node.GetMetadata().Parents[0];
        }
        else
        {
            // With no parent the link shows the placeholder, is disabled and has no Tag, so no
            // click can reach the handler.
            linkLabelFirstParentKey.Text = StringResolver.ResolveString(-1925003348);
            linkLabelFirstParentKey.Enabled = false;
            linkLabelFirstParentKey.Tag = null;
        }

        if (_node.GetMetadata().Parents.Count > 1)
        {
            string s = null;
            if (HostValidator.CanUseSossClient(true))
                s = _node.GetMetadata().Parents[1].GetKeyString();

            if (s != null)
                linkLabelSecondParentKey.Text = s;
            else
                linkLabelSecondParentKey.Text = ObjectNode.FormatBytes(_node.GetMetadata().Parents[1].ToByteArray());

            linkLabelSecondParentKey.Enabled = true;
            // The stored key is what the click handler passes to ResolveKeyInTree.
            linkLabelSecondParentKey.Tag = _node.GetMetadata().Parents[1];
        }
        else
        {
            linkLabelSecondParentKey.Text = StringResolver.ResolveString(-1925003348);
            linkLabelSecondParentKey.Enabled = false;
            linkLabelSecondParentKey.Tag = null;
        }
    }
}
