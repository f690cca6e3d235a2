/*
 * Copies ADO.NET rows into a report's detail recordset and converts colors between RGB parts and
 * packed OLE values. RegisterGridppReport registers the report library with a key and only shows a
 * warning if that fails. Both FillRecordToReport overloads first match table columns to report
 * fields by lower-cased name, then append and post one record per row.
 */
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using grproLib;
namespace jalrero.ELMDDOrderPrint.Common
{
    public static class GridReportUtil
    {
        public static void RegisterGridppReport()
        {
            GridppReport Report = new GridppReport();
            if (!Report.Register("GRIDPP_LICENSE_KEY"))
            {
                MessageBox.Show("Register Grid++Report Failed, Grid++Report will run in trial mode.", "Register",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }




        /// <summary>
        /// datatable将需要的数据灌入RecordPerson 
        /// </summary>
        public static void FillRecordToReport(IGridppReport Report, DataTable datatable)
        {
            // Each report field is matched by its DBFieldName when set, otherwise by its Name, so
            // matching ignores case, and a later field with the same key replaces an earlier one.
            Dictionary<string, IGRField> table = new Dictionary<string, IGRField>();

            foreach (DataColumn dc in datatable.Columns)
            {
                table.Add(dc.ColumnName.ToLower(), null);
            }
            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string RecordField = field.Name.ToLower();
                if (field.DBFieldName != null)
                {
                    RecordField = field.DBFieldName.ToLower();
                }
                if (table.ContainsKey(RecordField))
                {
                    table[RecordField] = field;
                }
            }
            // Columns with no matching field are dropped so the row loop writes only to real
            // fields and never uses a null entry.
            List<string> removeField = new List<string>();
            foreach (KeyValuePair<string, IGRField> item in table)
            {
                if (item.Value == null)
                {
                    removeField.Add(item.Key);
                }
            }
            foreach (string item in removeField)
            {
                table.Remove(item);
            }

            foreach (DataRow dr in datatable.Rows)
            {
                // Append opens a record, the matched values are assigned, and Post commits it.
                Report.DetailGrid.Recordset.Append();
                foreach (DataColumn dc in datatable.Columns)
                {
                    string dc_ColumnName = dc.ColumnName.ToLower();
                    if (table.ContainsKey(dc_ColumnName))
                    {
                        table[dc_ColumnName].Value = dr[dc];
                    }
                }
                Report.DetailGrid.Recordset.Post();
            }
        }
        /// <summary>
        /// dataview将需要的数据灌入RecordPerson 
        /// </summary>
        public static void FillRecordToReport(IGridppReport Report, DataView dataView)
        {
            Dictionary<string, IGRField> table = new Dictionary<string, IGRField>();

            foreach (DataColumn dc in dataView.Table.Columns)
            {
                table.Add(dc.ColumnName.ToLower(), null);
            }
            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string RecordField = field.Name.ToLower();
                if (field.DBFieldName != null)
                {
                    RecordField = field.DBFieldName.ToLower();
                }
                if (table.ContainsKey(RecordField))
                {
                    table[RecordField] = field;
                }
            }
            List<string> removeField = new List<string>();
            foreach (KeyValuePair<string, IGRField> item in table)
            {
                if (item.Value == null)
                {
                    removeField.Add(item.Key);
                }
            }
            foreach (string item in removeField)
            {
                table.Remove(item);
            }
            //排序
            try
            {
                // When both columns exist, the caller's view is sorted by them and records are
                // written in that order. Setting Sort changes the view that was passed in. Any
                // error here is swallowed and the existing order is kept.
                DataTable t = dataView.ToTable(); if (t.Columns.Contains("saleCheckCode") && t.Columns.Contains("memoBox"))
                {
                    dataView.Sort = "saleCheckCode Asc,memoBox Asc";
                }
            }
            catch//保险起见加这个
            { }

            
            foreach (DataRowView dr in dataView)
            {
                Report.DetailGrid.Recordset.Append();
                foreach (DataColumn dc in dataView.Table.Columns)
                {
                    string dc_ColumnName = dc.ColumnName.ToLower();
                    if (table.ContainsKey(dc_ColumnName))
                    {
                        table[dc_ColumnName].Value = dr[dc.ColumnName];
                    }
                }
                Report.DetailGrid.Recordset.Post();
            }
        }

        //将RGB类型的颜色转换成OLD的COLOR
        public static uint RGBToOleColor(byte r, byte g, byte b)
        {
            uint col;
            // Puts blue in the high byte, green in the middle and red in the low byte. Example: r
            // 105, g 23, b 89 gives 89 * 65536 + 23 * 256 + 105 = 5838697.
            col = (uint)b * 65536 + (uint)g * 256 + r;
            return col;
        }

        //将C# Color对象转换成OLEColor
        public static uint ColorToOleColor(System.Drawing.Color color)
        {
            return RGBToOleColor(color.R, color.G, color.B);
        }


        //将Old的Color转换成RGB字符串，示例  105,23,89
        public static string GetRGBFromOleColor(uint oleColor)
        {
            // R receives the top byte, which holds blue in RGBToOleColor's layout, and B the low
            // byte, which holds red, so the string is in red, green, blue order; 5838697 gives
            // "105,23,89".
            int R = (int)(oleColor) / (256 * 256);
            int G = (int)(oleColor - R * 256 * 256) / 256;
            int B = (int)(oleColor - R * 256 * 256 - G * 256);
            return B + "," + G + "," + R;
        }

    }
}
