// SetPrintContentView: 打印内容 of the single print dialog SinglePrintView (part 132), the goods text that the Shopee slips print, kept in the user
// config where the dialog reads it (AppConfig/CaiNiaoPrint/XPPrint); no part of this tool holds it, written in its plainest form after the order
// module's print-content view (Jalrero.OrderCommon.LogisticsTmp).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.View
{
    public class SetPrintContentView : XtraForm
    {
        private readonly TextBox txtPrintContent = new TextBox { Location = new Point(10, 10), Size = new Size(440, 190), Multiline = true, ScrollBars = ScrollBars.Vertical };

        public SetPrintContentView()
        {
            Text = "打印内容设置";
            ClientSize = new Size(460, 250);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            SimpleButton btnConfirm = new SimpleButton { Text = "确定", Location = new Point(280, 212), Size = new Size(80, 26) };
            btnConfirm.Click += btnConfirm_Click;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(370, 212), Size = new Size(80, 26) };
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtPrintContent, btnConfirm, btnCancel });
        }

        /// <summary>
        /// 显示已保存的打印内容
        /// </summary>
        public void InitalView(string printContent)
        {
            txtPrintContent.Text = printContent;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrint", "XPPrint", txtPrintContent.Text);
            Close();
        }
    }
}
