/*
 * Base tree node that supplies a host context and re-populates itself recursively when activated;
 * Refresh does nothing unless overridden.
 */
using System.Windows.Forms;

abstract public class HostTreeNode : TreeNode
{
	public abstract IHostContext GetHostContext();

	public void Activate()
	{
		this.Refresh(true);
	}

	virtual protected void Refresh(bool populateRecursively)
	{
	}
}
