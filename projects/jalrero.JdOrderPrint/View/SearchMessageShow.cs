// SearchMessageShow: the question the order list asks before merging orders (是否合并打印？; 是 answers OK/Yes, 否 answers No); no part of
// any order tool holds it, written from OrderListPresenter.ShowUniteMessage and its callers in its plainest form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class SearchMessageShow : XtraForm
    {
        private readonly Label lblMessage = new Label { Location = new Point(20, 20), Size = new Size(330, 50) };

        public SearchMessageShow()
        {
            Text = "提示";
            ClientSize = new Size(370, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblMessage);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示信息；unite 为 true 时（优先处理可合并订单）答“是”为 Yes，否则为 OK
        /// </summary>
        public void InitView(string message, bool unite)
        {
            lblMessage.Text = message;
            Controls.Add(new SimpleButton { Text = "是", Location = new Point(100, 82), Size = new Size(75, 25), DialogResult = unite ? DialogResult.Yes : DialogResult.OK });
            Controls.Add(new SimpleButton { Text = "否", Location = new Point(195, 82), Size = new Size(75, 25), DialogResult = DialogResult.No });
        }
    }
}
