/*
 * Fills a Grid++Report detail recordset from ADO.NET data, and converts colours between
 * System.Drawing form and the packed OLE integer the report library uses. Both FillRecordToReport
 * overloads first map each lower-cased table column name to the report field that matches it. A
 * field matches by its database field name, or by its own name when it has none. Columns with no
 * match are dropped, and then one recordset record is appended and posted per data row. The
 * DataView overload first rewrites repeated billId values in the underlying table.
 * RegisterGridppReport registers the library with a key and shows a warning if that fails.
 */
using System;
using System.Windows.Forms;
using System.Data;
using grproLib;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
    public static class GridReportUtil
    {
        /// <summary>
        /// Creates a report object only to call Register; a failed registration shows a warning box
        /// and the method then returns normally.
        /// </summary>
        public static void RegisterGridppReport()
        {
            IGridppReport Report = new GridppReportClass();

            if (!Report.Register("GRIDPP_LICENSE_KEY_PLACEHOLDER"))
            {
                MessageBox.Show("Register Grid++Report Failed, Grid++Report will run in trial mode.", "Register",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Copies every table row into the report's detail recordset in table order, assigning only
        /// the fields that match a column; report fields with no matching column are not assigned.
        /// </summary>
        public static void FillRecordToReport(IGridppReport Report, DataTable datatable)
        {
            Dictionary<string, IGRField> fieldDict = new Dictionary<string, IGRField>();

            foreach (DataColumn column in datatable.Columns)
            {
                // Keys are lower-cased, so Dictionary.Add throws if two columns differ only in
                // letter case.
                fieldDict.Add(column.ColumnName.ToLower(), null);
            }

            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string fieldName = field.Name.ToLower();
                // The database field name takes precedence over the field's own name; if several
                // report fields resolve to the same column, the last one in field order is kept.
                if (field.DBFieldName != null)
                {
                    fieldName = field.DBFieldName.ToLower();
                }

                if (fieldDict.ContainsKey(fieldName))
                {
                    fieldDict[fieldName] = field;
                }
            }

            // Unmatched columns are gathered first and removed afterwards, because a Dictionary
            // cannot be changed while it is being enumerated.
            List<string> removeColumns = new List<string>();
            foreach (KeyValuePair<string, IGRField> keyValuePair in fieldDict)
            {
                if (keyValuePair.Value == null)
                {
                    removeColumns.Add(keyValuePair.Key);
                }
            }

            foreach (string key in removeColumns)
            {
                fieldDict.Remove(key);
            }

            foreach (DataRow row in datatable.Rows)
            {

                // Each data row becomes one record: Append opens it, the matched fields are set,
                // and Post commits it.
                Report.DetailGrid.Recordset.Append();

                foreach (DataColumn column in datatable.Columns)
                {
                    string columnName = column.ColumnName.ToLower();

                    if (fieldDict.ContainsKey(columnName))
                    {
                        fieldDict[columnName].Value = row[column];
                    }
                }

                Report.DetailGrid.Recordset.Post();
            }


        }

        public static void FillRecordToReport(IGridppReport Report, DataView dataView)
        {
            // The billId renumbering works on the underlying table, but records are read through
            // the view, so the view's filter and sort decide which rows reach the report and in
            // what order.
            DataTable datatable = dataView.Table;
            
            //判断是否存在重复单号，存在则改为不重复的新单号
            List<int> billIdList = new List<int>();
            // Every row of the table is checked and may be changed, including rows the view hides;
            // the table must have a billId column, and the new ids are written back into the
            // caller's data.
            foreach (DataRow row in datatable.Rows)
            {
                int billId = Renrafen.CommonUtil.DataConvert.ToInt(row["billId"]);
                if (billIdList.Contains(billId))
                {
                    // A repeated id is raised by the table's row count and then stepped by one
                    // until it is unused. For example, with three rows holding billId 5, 5, 7, the
                    // second 5 becomes 5 + 3 = 8.
                    int newBillId = (Renrafen.CommonUtil.DataConvert.ToInt(row["billId"])+ datatable.Rows.Count);
                    while (billIdList.Contains(newBillId))
                    {
                        newBillId++;
                    };
                    billIdList.Add(newBillId);
                    row["billId"] = newBillId;
                }
                else
                {
                    billIdList.Add(billId);
                }
            }

            //找到与报表字段相对应的列
            Dictionary<string, IGRField> fieldDict = new Dictionary<string, IGRField>();
            foreach (DataColumn column in dataView.Table.Columns)
            {
                fieldDict.Add(column.ColumnName.ToLower(), null);
            }

            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string fieldName = field.Name.ToLower();
                if (field.DBFieldName != null)
                {
                    fieldName = field.DBFieldName.ToLower();
                }

                if (fieldDict.ContainsKey(fieldName))
                {
                    fieldDict[fieldName] = field;
                }
            }

            List<string> removeColumns = new List<string>();
            foreach (KeyValuePair<string, IGRField> keyValuePair in fieldDict)
            {
                if (keyValuePair.Value == null)
                {
                    removeColumns.Add(keyValuePair.Key);
                }
            }

            foreach (string key in removeColumns)
            {
                fieldDict.Remove(key);
            }

            //生成记录集
            foreach (DataRowView rowView in dataView)
            {
                // As in the DataTable overload, each visible row is appended, filled from matched
                // columns and posted.
                Report.DetailGrid.Recordset.Append();

                foreach (DataColumn column in dataView.Table.Columns)
                {
                    string columnName = column.ColumnName.ToLower();

                    if (fieldDict.ContainsKey(columnName))
                    {
                        fieldDict[columnName].Value = rowView[column.ColumnName];
                    }
                }

                Report.DetailGrid.Recordset.Post();
            }
        }

        /// <summary>
        /// Packs red into the low byte, green into the next and blue into the third; e.g. (255,
        /// 128, 0) gives 0 + 128*256 + 255 = 33023.
        /// </summary>
        public static UInt32 RGBToOleColor(byte r, byte g, byte b)
        {
            UInt32 OleBlue;
            UInt32 OleGreen;

            OleBlue = (UInt32)(b * 256 * 256);
            OleGreen = (UInt32)(g * 256);
            return (OleBlue + OleGreen + r);
        }

        /// <summary>
        /// The colour's alpha channel is ignored.
        /// </summary>
        public static UInt32 ColorToOleColor(System.Drawing.Color color)
        {
            return RGBToOleColor(color.R, color.G, color.B);
        }

        /// <summary>
        /// Reverses RGBToOleColor by dividing out blue and then green, and returns "r,g,b"; e.g.
        /// 33023 gives blue 0, green 33023/256 = 128, red 33023 - 32768 = 255, so "255,128,0".
        /// </summary>
        public static string GetRGBFromOleColor(UInt32 oleColor)
        {
            int blue = (int)(oleColor) / (256 * 256);
            int green = (int)((long)oleColor - blue * 256 * 256) / 256;
            int red = (int)((long)oleColor - blue * 256 * 256 - green * 256);
            return red + "," + green + "," + blue;
        }
    }
}
