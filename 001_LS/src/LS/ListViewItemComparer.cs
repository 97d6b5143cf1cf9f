/*
 * Orders ListView rows by the text of one column, comparing as numbers when both cells parse as
 * Int32 and as strings otherwise.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
namespace LS
{
class ListViewItemComparer:IComparer
    {
        /// <summary>
        /// Index of the subitem compared; it must be a valid SubItems index in both items.
        /// </summary>
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }
        public int Compare(Object x,Object y)
        {
            int result = -1;
            // With "10" and "9" the numeric branch gives 10 > 9, while "10" and "9a" fall back to
            // String.Compare, which puts "10" first.
            if (Validateid(((ListViewItem)x).SubItems[col].Text) == true && Validateid(((ListViewItem)y).SubItems[col].Text) == true)
            {
            result = decimal.Compare(Convert.ToDecimal(((ListViewItem)x).SubItems[col].Text),Convert.ToDecimal(((ListViewItem)y).SubItems[col].Text));
                return result;
            }
            else
            {
                result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                return result;
            }
        }
        /// <summary>
        /// Accepts only whole numbers in Int32 range; empty text, "1.5" or an overflowing value
        /// throws and returns false.
        /// </summary>
        public static bool Validateid(string InputStr)
        {
            try
            {
                Int32 Result = Convert.ToInt32(InputStr);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
