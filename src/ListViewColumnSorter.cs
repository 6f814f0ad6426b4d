using System;
using System.Collections;
using System.Windows.Forms;

namespace AppcGui_new_
{
    /// <summary>
    /// Orders list view rows by the text of one column, read as numbers or as text without regard
    /// to case. SortOrder.None leaves every pair equal.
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
                return 0;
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
