// SearchMessageShow: no part of this tool holds it; written after the Amazon tool's SearchMessageShow (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// The merge prompt that OrderListPresenter.ShowUniteMessage opens (no part holds it): the message, 合并 (OK) and 不合并 (No), the answers its callers test.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.TalvoVia.View
{
    public class SearchMessageShow : XtraForm
    {
        private readonly Label lblMessage;

        public SearchMessageShow()
        {
            this.Text = "提示";
            this.ClientSize = new Size(360, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            lblMessage = new Label { Name = "lblMessage", Location = new Point(15, 15), Size = new Size(330, 50) };
            this.Controls.Add(lblMessage);
            this.Controls.Add(new Button { Name = "btnOK", Text = "合并", Location = new Point(90, 80), Width = 80, DialogResult = DialogResult.OK });
            this.Controls.Add(new Button { Name = "btnNo", Text = "不合并", Location = new Point(190, 80), Width = 80, DialogResult = DialogResult.No });
        }

        /// <summary>
        /// 显示提示内容（unite：提示来自合并订单的查询）
        /// </summary>
        public void InitView(string message, bool unite)
        {
            lblMessage.Text = message;
        }
    }
}
