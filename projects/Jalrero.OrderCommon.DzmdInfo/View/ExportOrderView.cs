// The export dialogs of the number lists (no part holds them): LogisticsNoCountView hands ExportOrderView the checked orders (order code
// -> number), the share views hand ShareInfoExportOrderView their numbers (number -> time); each writes them to a CSV file the user picks.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ExportOrderView
    {
        public Dictionary<string, string> exportIdDic;

        protected virtual string Header
        {
            get { return "订单编号,快递单号"; }
        }

        public DialogResult ShowDialog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV文件|*.csv", FileName = "导出单号.csv" })
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Export(dialog.FileName);
                }
                return result;
            }
        }

        public void Export(string fileName)
        {
            StringBuilder text = new StringBuilder(Header).Append("\r\n");
            foreach (KeyValuePair<string, string> row in exportIdDic ?? new Dictionary<string, string>())
            {
                text.Append(row.Key).Append(',').Append(row.Value).Append("\r\n");
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }
    }

    public class ShareInfoExportOrderView : ExportOrderView
    {
        /// <summary>The shared e-waybill account the numbers were used under.</summary>
        public DZMDShareInfo shareInfo;

        protected override string Header
        {
            get { return "快递单号,时间"; }
        }
    }
}
