/*
 * Orders ListView items by one column, with the comparison chosen by the column header's Tag,
 * which must name a SortType member. Descending negates every result, and the form's ColumnClick
 * handler creates a fresh instance on each click.
 */
using System;
using System.Windows.Forms;
using DotNetBrowser;

sealed class ColumnSorter : System.Collections.IComparer
{
	private int sortColumn;
	private SortOrder sortOrder = SortOrder.Ascending;
	private SortType type;

	public ColumnSorter(int columnNumber, SortOrder sortingOrder, ListView listView)
	{
		sortColumn = columnNumber;
		sortOrder = sortingOrder;
		// Parsed once per sorter; a Tag that is not a member name makes Enum.Parse throw.
		type = (SortType)Enum.Parse(typeof(SortType), listView.Columns[columnNumber].Tag.ToString());
	}

	public int Compare(object objectX, object objectY)
	{
		int result = 0;

		switch (type)
		{
			case SortType.StringSort:

				result
					= String.Compare(((ListViewItem)objectX).SubItems[sortColumn].Text,
					                 ((ListViewItem)objectY).SubItems[sortColumn].Text);
				break;

			case SortType.IntSort:
				{
					// Unparsable text leaves the TryParse output at 0, so "abc" against "5"
					// compares 0 with 5 and gives -1.
					int x = 0;
					int y = 0;

					try
					{
						if (objectX != null)
							int.TryParse(((ListViewItem)objectX).SubItems[sortColumn].Text, out x);
						if (objectY != null)
							int.TryParse(((ListViewItem)objectY).SubItems[sortColumn].Text, out y);
					}
					catch
					{
					}

					result = x.CompareTo(y);
					break;
				}

			case SortType.DecimalSort:
				{
					decimal x = new decimal(0);
					decimal y = new decimal(0);

					try
					{
						if (objectX != null)
							decimal.TryParse(((ListViewItem)objectX).SubItems[sortColumn].Text, out x);
						if (objectY != null)
							decimal.TryParse(((ListViewItem)objectY).SubItems[sortColumn].Text, out y);
					}
					catch
					{
					}

					// Only the sign of the difference is kept, mapped to -1, 0 or 1.
					decimal difference = x - y;
					if (difference > 0)
						result = 1;
					else if (difference < 0)
						result = -1;
					else
						result = 0;

					break;
				}

			case SortType.TimespanSort:
				{
					// This case reads the SubItem Tag, not its Text; a missing or non-TimeSpan tag
					// counts as MinValue and sorts first when ascending.
					TimeSpan x = TimeSpan.MinValue;
					TimeSpan y = TimeSpan.MinValue;

					try
					{
						if (objectX != null)
							x = ((ListViewItem)objectX).SubItems[sortColumn].Tag as TimeSpan? ?? TimeSpan.MinValue;
						if (objectY != null)
							y = ((ListViewItem)objectY).SubItems[sortColumn].Tag as TimeSpan? ?? TimeSpan.MinValue;
					}
					catch
					{
					}

					int diff = TimeSpan.Compare(x, y);
					if (diff > 0)
						result = 1;
					else if (diff < 0)
						result = -1;
					else
						result = 0;

					break;
				}
				
			// Any SortType without a case throws instead of returning an order.
			default:
				throw new NotImplementedException(StringResolver.ResolveString(-1925004692));	
		}

		if (sortOrder == SortOrder.Descending)
			result = -result;

		return result;
	}
}
