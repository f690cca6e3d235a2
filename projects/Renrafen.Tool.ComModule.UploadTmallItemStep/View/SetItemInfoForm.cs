// Renrafen.Tool.ComModule.UploadTmallItemStep.View.SetItemInfoForm: the dialog of FourthNextSetItemInfoView (覆盖图片 / 覆盖价格 of the items
// that overwrite the shop's), which no part holds; written from its callers: OK hands back Tag = "覆盖图片,覆盖价格" as two booleans.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public class SetItemInfoForm : XtraForm
    {
        private readonly CheckBox chkModifyPic = new CheckBox();
        private readonly CheckBox chkModifyPrice = new CheckBox();

        public SetItemInfoForm()
        {
            this.Text = "设置覆盖信息";
            this.ClientSize = new System.Drawing.Size(260, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            chkModifyPic.Text = "覆盖图片";
            chkModifyPic.Location = new System.Drawing.Point(20, 15);
            chkModifyPrice.Text = "覆盖价格";
            chkModifyPrice.Location = new System.Drawing.Point(20, 45);
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new System.Drawing.Point(60, 80), Size = new System.Drawing.Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new System.Drawing.Point(145, 80), Size = new System.Drawing.Size(75, 25) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; };
            this.Controls.AddRange(new Control[] { chkModifyPic, chkModifyPrice, btnOk, btnCancel });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Tag = chkModifyPic.Checked + "," + chkModifyPrice.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
