// DeleverBillSetCnteView: the delivery-note content setting (发货单打印内容设置) of DeleverBillSetCntPresenter; no part of this tool holds it, the Suning
// tool's copy (projects/jalrero.SnOrderPrint/View) in this tool's namespace: the saved settings (OnGetSettings) in a property grid, saved by WritePrintCnt.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class DeleverBillSetCnteView : XtraForm
    {
        private readonly PropertyGrid pgSettings = new PropertyGrid { Location = new Point(10, 10), Size = new Size(420, 400), ToolbarVisible = false };
        private InvoiceBillPrintSettingEntity _dto;

        public IDeleverBillSetCntPresenter Presenter { get; set; }

        public DeleverBillSetCnteView()
        {
            Text = "发货单打印内容设置";
            ClientSize = new Size(440, 455);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(270, 420), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(355, 420), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(pgSettings);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 读取设置（模板文件名显示在标题上）
        /// </summary>
        public void InitView(string templateFile)
        {
            Text = "发货单打印内容设置 - " + Path.GetFileNameWithoutExtension(templateFile);
            Exception ex;
            Presenter.OnGetSettings(out _dto, out ex);
            if (ex != null)
            {
                XtraMessageBox.Show("读取发货单设置失败：" + ex.Message, "提示信息");
            }
            pgSettings.SelectedObject = _dto;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_dto != null)
            {
                Presenter.WritePrintCnt(_dto);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
