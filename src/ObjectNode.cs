/*
 * Builds the tree node for one state server object and keeps its key and metadata for the detail
 * panels. The constructor turns on management access for the key and picks the display text and
 * icon. It then reads the object's metadata, with timeout parents and size, through a
 * DataAccessor. GetHostContext hands every node the same shared panel, chosen by the host form's
 * advanced view setting. DeleteKey removes the object from the server, then updates the count and
 * total size of the parent NamespaceNode and removes that parent once it has no children.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Soss.Client;

/// <summary>
/// Tree node representing a single state server object.
/// </summary>
public sealed class ObjectNode : HostTreeNode
{
    #region Member Variables
    /// <summary>Caches the underlying key for this state server object</summary>
    StateServerKey _key;
    /// <summary>Caches extended object metadata for this state server object</summary>
    ExtendedObjectMetadata _meta;
    /// <summary>
    /// True when the metadata read was denied; SetUnavailable sets it and also switches the node to
    /// icon 4.
    /// </summary>
    bool _unavailable;
    /// <summary>
    /// True when the node text is a readable key (the session key's ToString or its key string),
    /// false when the text is the hex form of the key bytes; InfoPanel reads it through
    /// HasKeyString.
    /// </summary>
    bool _hasKeyString;
    /// <summary>
    /// Static, so all ObjectNode instances share one panel, which is replaced only when the view
    /// mode needs the other panel type.
    /// </summary>
    static IHostContext _inspector;
    #endregion

    /// <summary>
    /// Creates a new <see cref="ObjectNode"/> instance for the specified object key.
    /// </summary>
    public ObjectNode(StateServerKey key)
    {
        _key = key;
        // Must be set before ReadMetadata below; DeleteKey turns it off only for the delete call.
        _key.IsManagementKey = true;  // enable management abilities on key.  That means we can obtain object metadata.

        if (_key.IsSessionKey)
        {
            string key_string = _key.ToString();
            Name = Text = key_string;     // cache name from key object.
            ImageIndex = 5;       // icon for session objects
            SelectedImageIndex = 5;
            _hasKeyString = true;
        }
        else
        {
            string key_string = _key.GetKeyString();

            // A null key string means the key has no string form, so the node shows the bytes in
            // hex; bytes 0x0A, 0xFF show as "0x0AFF".
            if (key_string != null)
            {
                _hasKeyString = true;
                Name = Text = key_string;     // attempt to resolve to string version
            }
            else
            {
                _hasKeyString = false;
                Name = Text = FormatBytes(_key.ToByteArray());
            }

            ImageIndex = 3;     // default icon for sharable objects
            SelectedImageIndex = 3;
        }

        // Obtain Object Metadata and store in this node
        DataAccessor accessor;
        ReadMetadataResult result;

        try
        {
            accessor = DataAccessor.CreateDataAccessor(_key, false);
            // Timeout parents feed the parent links in InfoPanel, and ObjectSize is subtracted
            // from the parent's total size in DeleteKey.
            result = accessor.ReadMetadata(ReadOptions.TimeoutParents | ReadOptions.Size);
            
            // Only OperationDenied is handled here, and it leaves _meta null; every other status
            // stores result.Metadata as returned.
            switch (result.Status)
            {
                case StateServerResult.OperationDenied:
                    SetUnavailable(true);
                    break;
                default:
                    _meta = result.Metadata;
                    break;
            }
        }
        catch (LocalServiceUnavailableException)
        {
            // With no local service the tool cannot work, so it shows the error, exits the
            // application and aborts the current thread, so no node is returned.
            MessageBox.Show(Resources.GetErrorMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Application.Exit();           // EXIT here.
            System.Threading.Thread.CurrentThread.Abort();
        }
    }

    public override IHostContext GetHostContext()
    {
        // Expects the tree to sit on a HostForm and reads the check state of its advanced view
        // menu item.
        bool advanced = ((HostForm)TreeView.TopLevelControl).advancedViewToolStripMenuItem.Checked;

        if (advanced)
        {
            // An existing panel is reused only when its exact type fits the mode, so each switch
            // between modes creates a new panel.
            if (_inspector == null || _inspector.GetType() != typeof(SessionStateViewer))
                _inspector = new SessionStateViewer();
            return _inspector;
        }
        else
        {
            if (_inspector == null || _inspector.GetType() != typeof(InfoPanel))
                _inspector = new InfoPanel();
            return _inspector;
        }
    }

    /// <summary>
    /// Returns the <see cref="StateServerKey"/> corresponding to
    /// this node.
    /// </summary>
    public StateServerKey GetKey()
    {
        return _key;
    }

    /// <summary>
    /// Sets the <see cref="StateServerKey"/> for this node.
    /// </summary>
    public void SetKey(StateServerKey key)
    {
        _key = key;
    }

    /// <summary>
    /// Returns the object metadata for the object corresponding
    /// to this node.
    /// </summary>
    public ExtendedObjectMetadata GetMetadata()
    {
        return _meta;
    }

    /// <summary>
    /// Sets the object metadata for this node
    /// </summary>
    public void SetMetadata(ExtendedObjectMetadata meta)
    {
        _meta = meta;
    }

    public bool IsUnavailable()
    {
        return _unavailable;
    }

    /// <summary>
    /// Passing false clears the flag but keeps the current icon.
    /// </summary>
    public void SetUnavailable(bool unavailable)
    {
        if (unavailable)
        {
            ImageIndex = 4;
            SelectedImageIndex = 4;
        }
        _unavailable = unavailable;
    }

    /// <summary>
    /// Deletes the object from the state server, optionally asking for
    /// confirmation first, and removes the node from the tree.
    /// </summary>
    public bool DeleteKey(bool confirm)
    {
        // Checked before any prompt; when the client cannot be used, the user sees a warning and
        // nothing is deleted.
        if (!HostValidator.CanUseSossClient(true))
        {
            MessageBox.Show(Resources.GetClearWarningMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        bool success = false;
        
        // Starts as Yes, so a call with confirm false deletes without asking.
        DialogResult result = DialogResult.Yes;

        if (confirm == true)
        {
            // ----------------------------------------------------
            //  Confirm Deleting
            // ----------------------------------------------------
            result = MessageBox.Show(string.Format(Resources.GetConfirmDeleteObjectFormat(), this.Text),
                                     Resources.GetDeleteCaption(),
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        // ----------------------------------------------------
        //     Handle 'Yes' action
        // ----------------------------------------------------
        if (result == DialogResult.Yes)
        {
            try
            {
                // To delete, we need temporarily turn off management keys
                _key.IsManagementKey = false;
                // The accessor is created while the key is not a management key, as the comment
                // above requires for deleting.
                DataAccessor accessor = DataAccessor.CreateDataAccessor(_key, false);
                accessor.Delete();
                
                // restore management keys
                _key.IsManagementKey = true;

                // If Delete above succeeded, a tree refresh is in order.
                success = true;
            }
            catch (ObjectNotFoundException)
            {
                // An object that is already gone from the server still counts as deleted, so its
                // node is removed from the tree.
                success = true;
            }
            catch(Exception e)
            {
                _key.IsManagementKey = true;
                MessageBox.Show(string.Format(Resources.GetDeleteFailedFormat(), Text, e.Message),
                                Resources.GetDeleteFailedCaption(),
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Exclamation);
                success = false;
            }
        }
        // ---------------------------------------------
        else // Handle No.
        {
            success = false;
        }

        if (success)         // Refresh the tree being displayed
        {
            NamespaceNode parent = Parent as NamespaceNode;

            // Example: a parent with total size 5000 and object count 10 that loses a 1200-byte
            // object ends with 3800 and 9.
            parent.SetObjectCount(parent.GetObjectCount() - 1L);
            parent.SetTotalSize(parent.GetTotalSize() - GetMetadata().ObjectSize);

            Remove();

            // A namespace node left without children is removed as well.
            if (parent.Nodes.Count == 0)
            {
                parent.Remove();
            }
        }

        return success;
    }

    /// <summary>
    /// Writes "0x" and then two uppercase hex digits per byte; an empty array gives just "0x", and
    /// the capacity of 66 holds a 32-byte key without growing.
    /// </summary>
    public static string FormatBytes(byte[] key)
    {
        StringBuilder sb = new StringBuilder(66);
        sb.Append("0x");
        foreach (byte b in key)
            sb.Append(b.ToString("X2"));
        return sb.ToString();
    }

    public bool HasKeyString()
    {
        return _hasKeyString;
    }

    public void SetHasKeyString(bool state)
    {
        _hasKeyString = state;
    }
}
