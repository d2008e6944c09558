/*
 * Browser-style back and forward history of tree nodes: an index marks the current entry, and the
 * two buttons' Enabled flags are kept in step with it. Visit drops the forward entries and
 * appends, while GoBack and GoForward only move the index, so call them only while the matching
 * button is enabled.
 */
using System.Collections.Generic;
using System.Windows.Forms;

sealed class NavigationHistory
{
	private System.Collections.Generic.List<TreeNode> treeNodesHistory;
	private ToolStripButton backButton;
	private ToolStripButton forwardButton;
	/// <summary>
	/// -1 means the history is empty.
	/// </summary>
	private int treeNodesHistoryIndex = -1;

	public NavigationHistory(ToolStripButton backButton, ToolStripButton forwardButton)
	{
		// 100 is only the initial capacity; the list grows beyond it.
		treeNodesHistory = new System.Collections.Generic.List<TreeNode>(100);
		
		this.backButton = backButton;
		this.forwardButton = forwardButton;
		this.forwardButton.Enabled = false;
		this.backButton.Enabled = false;
	}
	
	/// <summary>
	/// Example: with [A, B, C] and the index at B, visiting D removes C, giving [A, B, D] at index
	/// 2 with back enabled and forward disabled.
	/// </summary>
	public void Visit(TreeNode node)
	{
		//The node is already the current one
		if (treeNodesHistoryIndex >= 0 && node == treeNodesHistory[treeNodesHistoryIndex])
			return;
		
		//Drop the forward entries
		for (int i = treeNodesHistory.Count - 1; i > treeNodesHistoryIndex; i--)
		{
			treeNodesHistory.RemoveAt(i);
		}
		
		treeNodesHistory.Add(node);
		treeNodesHistoryIndex++;
		
		forwardButton.Enabled = false;
		
		if (treeNodesHistoryIndex > 0)
		{
			backButton.Enabled = true;
		}
		else
		{
			backButton.Enabled = false;
		}
	}

	public TreeNode GoBack()
	{
		treeNodesHistoryIndex--;
		
		forwardButton.Enabled = true;
		
		// Back stays enabled only if an entry remains before the new index.
		if (treeNodesHistoryIndex > 0)
		{
			backButton.Enabled = true;
		}
		else
		{
			backButton.Enabled = false;
		}
		
		return treeNodesHistory[treeNodesHistoryIndex];
	}

	public TreeNode GoForward()
	{
		treeNodesHistoryIndex++;
		
		backButton.Enabled = true;
		
		if (treeNodesHistoryIndex < treeNodesHistory.Count - 1)
		{
			forwardButton.Enabled = true;
		}
		else
		{
			forwardButton.Enabled = false;
		}
		
		return treeNodesHistory[treeNodesHistoryIndex];
	}

	public void Reset()
	{
		treeNodesHistory.Clear();
		
		treeNodesHistoryIndex = -1;
		backButton.Enabled = false;
		forwardButton.Enabled = false;
	}
}
