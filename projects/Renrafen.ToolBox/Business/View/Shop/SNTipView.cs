// Shell view missing from the first commit (opened by ShopSuningView before the authorize page): asks which Suning authorization to use.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 苏宁授权方式选择：新授权返回 OK，老授权返回 No
    /// </summary>
    class SNTipView : XtraForm
    {
        public SNTipView()
        {
            this.Text = "选择授权方式";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 130);
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            Label lblTip = new Label();
            lblTip.Text = "请选择店铺的授权方式：";
            lblTip.Location = new Point(20, 20);
            lblTip.Size = new Size(320, 40);
            this.Controls.Add(lblTip);

            SimpleButton btnNew = new SimpleButton();
            btnNew.Text = "新授权";
            btnNew.Location = new Point(80, 80);
            btnNew.Size = new Size(90, 28);
            btnNew.DialogResult = DialogResult.OK;
            this.Controls.Add(btnNew);

            SimpleButton btnOld = new SimpleButton();
            btnOld.Text = "老授权";
            btnOld.Location = new Point(190, 80);
            btnOld.Size = new Size(90, 28);
            btnOld.DialogResult = DialogResult.No;
            this.Controls.Add(btnOld);

            this.AcceptButton = btnNew;
            this.CancelButton = btnOld;
        }
    }
}
