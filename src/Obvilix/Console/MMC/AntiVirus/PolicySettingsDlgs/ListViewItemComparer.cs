using System;
using System.Collections;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Sorts ListView items by the text of one column, in the given order.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int m_iColumn;
        private SortOrder m_sortOrder;

        public ListViewItemComparer(int i_iColumn, SortOrder i_sortOrder)
        {
            m_iColumn = i_iColumn;
            m_sortOrder = i_sortOrder;
        }

        public int Compare(object x, object y)
        {
            int iResult = String.Compare(((ListViewItem)x).SubItems[m_iColumn].Text, ((ListViewItem)y).SubItems[m_iColumn].Text);
            if (m_sortOrder == SortOrder.Descending)
                iResult = -iResult;
            return iResult;
        }
    }
}
