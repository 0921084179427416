/*
 * Orders ListView rows by the text of one column. Rows compare numerically when both cells parse
 * as double and by string.Compare otherwise, and UpdateComparer switches the column or flips the
 * direction.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EasyFormula
{
	public class ListViewItemComparer : IComparer
	{
		private int col;

		private bool asc;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ListViewItemComparer()
		{
			asc = true;
			col = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ListViewItemComparer(int column)
		{
			asc = true;
			asc = true;
			col = column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateComparer(int column)
		{
			// Sorting on the same column again reverses the order, while a new column starts
			// ascending.
			if (col == column)
			{
				asc = !asc;
			}
			else
			{
				asc = true;
			}
			col = column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(object x, object y)
		{
			// Numeric comparison puts "9" before "10", which text comparison would reverse. If
			// only one cell parses, both cells fall back to text.
			if (double.TryParse(((ListViewItem)x).SubItems[col].Text, out var xValue) && double.TryParse(((ListViewItem)y).SubItems[col].Text, out var yValue))
			{
				int numericResult = -1;
				if (xValue == yValue)
				{
					numericResult = 0;
				}
				else if (xValue > yValue)
				{
					numericResult = 1;
				}
				if (asc)
				{
					return numericResult;
				}
				return numericResult * -1;
			}
			int textResult = -1;
			textResult = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
			if (asc)
			{
				return textResult;
			}
			return textResult * -1;
		}
	}
}
