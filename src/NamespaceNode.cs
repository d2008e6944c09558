/*
 * Tree node for one application namespace, identified by its numeric id and labelled with the
 * namespace's app name, or the id when that is null. Size and object-count figures are stored for
 * other code to set and read. All namespace nodes share one ObjectListPanel as their host context,
 * created on first request. ConfirmAndDelete checks the client, asks the user, clears the
 * namespace and only then detaches the node.
 */
using System;
using System.Windows.Forms;
using Soss.Client;

sealed public class NamespaceNode : HostTreeNode
{
	private long totalSize;
	private long objectCount;
	private uint nsId;
	/// <summary>
	/// Static, so every NamespaceNode returns the same panel.
	/// </summary>
	private static ObjectListPanel cachedListPanel;

	public NamespaceNode(uint namespaceId)
	{
		// Name is always the decimal id, independent of the displayed Text.
		Name = namespaceId.ToString();

		string application = null;

		try
		{
			string appName = ApplicationNamespace.GetNamespaceFor(namespaceId).AppName;
			if (appName != null)
				application = appName;
			else
				application = namespaceId.ToString();
		}
		catch (LocalServiceUnavailableException)
		{
			String message = Resources.GetErrorMessage();
			
			MessageBox.Show(message, Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			System.Windows.Forms.Application.Exit();
			System.Threading.Thread.CurrentThread.Abort();
		}

		Text = application;
		nsId = namespaceId;
		base.ImageIndex = 1;
		base.SelectedImageIndex = 1;
	}

	public override IHostContext GetHostContext()
	{
		if (cachedListPanel == null)
			return (cachedListPanel = new ObjectListPanel());
		
		return cachedListPanel;
	}

	public long GetTotalSize()
	{
		return totalSize;
	}

	public void SetTotalSize(long value)
	{
		totalSize = value;
	}

	public long GetObjectCount()
	{
		return objectCount;
	}

	public void SetObjectCount(long value)
	{
		objectCount = value;
	}

	public bool ConfirmAndDelete()
	{			
		// If the client check fails, only a warning is shown and the node stays in the tree.
		if (!HostValidator.CanUseSossClient(true))
		{
			String message = Resources.GetClearWarningMessage();
			
			MessageBox.Show(message, Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}
		else
		{
			String message = String.Format(Resources.GetConfirmDeleteNamespaceFormat(), this.Text);
			// The second button, No, is the default, so pressing Enter does not clear the
			// namespace.
			DialogResult result 
				= MessageBox.Show(message, Resources.GetConfirmClearCaption(),
			                       MessageBoxButtons.YesNo,
			                       MessageBoxIcon.Exclamation, 
			                       MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Yes)
			{
				try
				{
					ApplicationNamespace ns = ApplicationNamespace.GetNamespaceFor(nsId);
					ns.Clear();
				}
				catch (StateServerException)
				{
					String messageError = Resources.GetErrorMessage();
					
					MessageBox.Show(messageError, Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					System.Windows.Forms.Application.Exit();
					System.Threading.Thread.CurrentThread.Abort();
				}
				
				// Reached only after Clear returns; true tells the caller the node has left the
				// tree.
				Remove();
				return true;
			}
			else
				return false;
		}
	}
}
