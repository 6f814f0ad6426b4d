using System;
using System.Collections;
using System.Windows.Forms;

namespace AppcGui_new_
{
    /// <summary>
    /// Orders list view rows by the text of one column, read as numbers or as text without regard
    /// to case. SortOrder.None keeps the rows in the order they stand, which a sort that is not
    /// stable (Mono's) would otherwise shuffle.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public enum SortType { Number, Text }

        public SortType m_typeToSort;

        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return ((ListViewItem)x).Index.CompareTo(((ListViewItem)y).Index);
            string textX = ((ListViewItem)x).SubItems[SortColumn].Text;
            string textY = ((ListViewItem)y).SubItems[SortColumn].Text;
            int result;
            if (m_typeToSort == SortType.Number)
            {
                double numberX, numberY;
                double.TryParse(textX, out numberX);
                double.TryParse(textY, out numberY);
                result = numberX.CompareTo(numberY);
            }
            else
                result = string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Descending ? -result : result;
        }
    }
}
