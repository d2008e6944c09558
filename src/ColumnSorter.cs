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
					int x = 0;
					int y = 0;

					try
					{
						if (objectX != null)
							x = int.Parse(((ListViewItem)objectX).SubItems[sortColumn].Text);
						if (objectY != null)
							y = int.Parse(((ListViewItem)objectY).SubItems[sortColumn].Text);
					}
					catch
					{
					}

					result = x - y;
					break;
				}

			case SortType.DecimalSort:
				{
					decimal x = new decimal(0);
					decimal y = new decimal(0);

					try
					{
						if (objectX != null)
							x = decimal.Parse(((ListViewItem)objectX).SubItems[sortColumn].Text);
						if (objectY != null)
							y = decimal.Parse(((ListViewItem)objectY).SubItems[sortColumn].Text);
					}
					catch
					{
					}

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
					TimeSpan x = TimeSpan.MinValue;
					TimeSpan y = TimeSpan.MinValue;

					try
					{
						if (objectX != null)
							x = (TimeSpan)((ListViewItem)objectX).SubItems[sortColumn].Tag;
						if (objectY != null)
							y = (TimeSpan)((ListViewItem)objectY).SubItems[sortColumn].Tag;
					}
					catch
					{
					}

					TimeSpan diff = x - y;
					if (diff > TimeSpan.Zero)
						result = 1;
					else if (diff < TimeSpan.Zero)
						result = -1;
					else
						result = 0;

					break;
				}
				
			default:
				throw new NotImplementedException(StringResolver.ResolveString(-1925004692));	
		}

		if (sortOrder == SortOrder.Descending)
			result = -result;

		return result;
	}
}
