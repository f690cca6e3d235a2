/*
 * Orders DataGridViewRow objects by the integer in their AfterName cell and breaks ties with an
 * ordinal comparison of ItemName. The whole result is reversed unless the order is Ascending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    class SortAfterName : System.Collections.IComparer
    {
        private SortOrder _order = SortOrder.Ascending;

        public SortAfterName(SortOrder order)
        {
            _order = order;
        }

        /// <summary>
        /// Reduces any compare result to -1, 0 or 1 and flips the sign unless the order is
        /// Ascending, so SortOrder.None sorts like Descending; for example, an ordinal result of 5
        /// gives 1 ascending and -1 descending.
        /// </summary>
        private int GetReturnValue(int compare)
        {
            if (compare < 0)
            {
                if (_order == SortOrder.Ascending)
                {
                    return -1;
                }
                return 1;
            }

            if (compare == 0)
            {
                return 0;
            }

            if (_order == SortOrder.Ascending)
            {
                return 1;
            }
            return -1;
        }

        #region IComparer 成员

        public int Compare(object x, object y)
        {
            try
            {
                DataGridViewRow xRow = x as DataGridViewRow;
                DataGridViewRow yRow = y as DataGridViewRow;

                int xAfterName = CommonUtil.DataConvert.ToInt(xRow.Cells["AfterName"].Value);
           
                int yAfterName = CommonUtil.DataConvert.ToInt(yRow.Cells["AfterName"].Value);

                if (xAfterName < yAfterName)
                {
                    return GetReturnValue(-1);
                }
                else if (xAfterName == yAfterName)
                {
                    string xSourceItemName = CommonUtil.DataConvert.ToString(xRow.Cells["ItemName"].Value);
                    string ySourceItemName = CommonUtil.DataConvert.ToString(yRow.Cells["ItemName"].Value);
                    // Ordinal comparison goes by character codes, so it is case-sensitive and does
                    // not depend on culture.
                    return GetReturnValue(string.CompareOrdinal(xSourceItemName, ySourceItemName));
                }
                else
                {
                    return GetReturnValue(1);
                }
            }
            catch (Exception ex)
            {
                // A non-row argument gives null from "as" and then throws on Cells; that error,
                // like any other, is logged and the rows are treated as equal so the sort
                // continues.
                CommonUtil.Log.WriteLog(ex);
                return 0;
            }
        }

        #endregion
    }

}
