/*
 * Fills Grid++Report detail recordsets from ADO.NET tables or views, and converts between
 * System.Drawing colors and OLE color values. Both fill methods match table columns to report
 * fields by lowercased name and drop columns with no matching field. They then append one record
 * per row, set each matched field and post the record. RegisterGridppReport registers the
 * component, and on failure it shows a message that reports run in trial mode.
 */
namespace jalrero.PDDOrderPrint.Common
{
    using grproLib;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public static class GridReportUtil
    {
        public static void RegisterGridppReport()
        {
            IGridppReport report = new GridppReportClass();
            // A failed registration only shows a warning, and execution continues.
            if (!report.Register("YOUR_GRIDPP_REGISTRATION_KEY"))
            {
                MessageBox.Show("Register Grid++Report Failed, Grid++Report will run in trial mode.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        #region 报表绑定数据表
        /// <summary>
        /// Fields are matched ignoring case, with DBFieldName taking precedence over Name when set:
        /// a report field named "no" with DBFieldName "OrderNo" receives the table column
        /// "orderno".
        /// </summary>
        public static void FillRecordToReport(IGridppReport Report, DataTable datatable)
        {
            //表字段
            Dictionary<string, IGRField> dictTbField = new Dictionary<string, IGRField>();
            foreach (DataColumn column in datatable.Columns)
            {
                dictTbField.Add(column.ColumnName.ToLower(), null);
            }
            //报表数据源字段   
            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string name = field.Name.ToLower();
                if (field.DBFieldName != null)
                {
                    name = field.DBFieldName.ToLower();
                }
                // If two report fields resolve to the same name, the later one wins.
                if (dictTbField.ContainsKey(name))
                {
                    dictTbField[name] = field;
                }
            }
            // Columns with no field are removed up front so the row loop only assigns matched
            // fields; the removal happens after enumeration because a dictionary cannot change
            // while it is being enumerated.
            List<string> removeKeyList = new List<string>();
            foreach (KeyValuePair<string, IGRField> pair in dictTbField)
            {
                if (pair.Value == null)
                {
                    removeKeyList.Add(pair.Key);
                }
            }
            foreach (string key in removeKeyList)
            {
                dictTbField.Remove(key);
            }

            // For each row, Append comes before the field assignments and Post follows them.
            foreach (DataRow row in datatable.Rows)
            {
                //新加一行
                Report.DetailGrid.Recordset.Append();
                //填充数据
                foreach (DataColumn column in datatable.Columns)
                {
                    string name = column.ColumnName.ToLower();
                    if (dictTbField.ContainsKey(name))
                    {
                        dictTbField[name].Value = row[column];
                    }
                }
                Report.DetailGrid.Recordset.Post();
            }
        }
        #endregion
        #region 报表绑定数据表视图
        /// <summary>
        /// Uses the same matching as the DataTable overload, but rows are taken in the view's order
        /// and through its filter.
        /// </summary>
        public static void FillRecordToReport(IGridppReport Report, DataView dataView)
        {
            //表字段
            Dictionary<string, IGRField> dictTbField = new Dictionary<string, IGRField>();
            foreach (DataColumn column in dataView.Table.Columns)
            {
                dictTbField.Add(column.ColumnName.ToLower(), null);
            }
            //报表数据源字段   
            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string name = field.Name.ToLower();
                if (field.DBFieldName != null)
                {
                    name = field.DBFieldName.ToLower();
                }
                if (dictTbField.ContainsKey(name))
                {
                    dictTbField[name] = field;
                }
            }
            List<string> removeKeyList = new List<string>();
            foreach (KeyValuePair<string, IGRField> pair in dictTbField)
            {
                if (pair.Value == null)
                {
                    removeKeyList.Add(pair.Key);
                }
            }
            foreach (string key in removeKeyList)
            {
                dictTbField.Remove(key);
            }
            try
            {
                DataTable dtView = dataView.ToTable();
                // When both columns exist, the caller's view is re-sorted by saleCheckCode then
                // memoBox, replacing any sort it had; any error here is ignored and the existing
                // order is kept.
                if ((dtView.Columns.Contains("saleCheckCode")) && (dtView.Columns.Contains("memoBox")))
                {
                    dataView.Sort = "saleCheckCode Asc,memoBox Asc";
                }
            }
            catch { }

            foreach (DataRowView row in dataView)
            {
                //新加一行
                Report.DetailGrid.Recordset.Append();
                //填充数据
                foreach (DataColumn column in dataView.Table.Columns)
                {
                    string name = column.ColumnName.ToLower();
                    if (dictTbField.ContainsKey(name))
                    {
                        // Values are read through the row view by column name.
                        dictTbField[name].Value = row[column.ColumnName];
                    }
                }
                Report.DetailGrid.Recordset.Post();
            }
        }
        #endregion

        #region 颜色和OLE颜色之间的转换
        /// <summary>
        /// Packs the color as blue*65536 + green*256 + red, so r=255, g=128, b=0 gives 33023.
        /// </summary>
        public static uint RGBToOleColor(byte r, byte g, byte b)
        {
            return (uint)(b * 256 * 256 + g * 256 + r);
        }
        public static uint ColorToOleColor(Color color)
        {
            return RGBToOleColor(color.R, color.G, color.B);
        }
        /// <summary>
        /// Unpacks the same layout: 33023 gives blue 0, green 128 and red 255, and returns the
        /// string "255,128,0".
        /// </summary>
        public static string GetRGBFromOleColor(uint oleColor)
        {
            int blue = ((int)oleColor) / (256 * 256);
            int green = ((int)oleColor - blue * 256 * 256) / 256;
            int red = (int)oleColor - blue * 256 * 256 - green * 256;
            return red.ToString() + "," + green.ToString() + "," + blue.ToString();
        }
        #endregion
    }
}
