// Jalrero.OrderCommon.DeliveryTmp.MessageShowView and OrderCodeShowView: the notice row (title, content, a 查看详情 link) and the order code list
// dialog that the Douyin order tool's message pop-up (CustomMessaeShowView, part 223) puts together; no part holds them, written from those calls in their plainest form.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DeliveryTmp
{
    /// <summary>
    /// 一条提醒：标题、内容和“查看详情”
    /// </summary>
    public class MessageShowView : UserControl
    {
        private Label lblNotify;
        private Label lblContent;

        /// <summary>查看详情</summary>
        public LinkLabel lblView;

        public MessageShowView()
        {
            lblNotify = new Label { AutoSize = true, Location = new Point(3, 3) };
            lblContent = new Label { AutoSize = true, MaximumSize = new Size(300, 0), Location = new Point(3, 22) };
            lblView = new LinkLabel { Text = "查看详情", AutoSize = true };
            Controls.Add(lblNotify);
            Controls.Add(lblContent);
            Controls.Add(lblView);
            lblContent.SizeChanged += delegate { lblView.Location = new Point(3, lblContent.Bottom + 3); };
        }

        public string NotifyMessage { get { return lblNotify.Text; } set { lblNotify.Text = value; } }

        public string ContentMessage { get { return lblContent.Text; } set { lblContent.Text = value; } }

        public Color NotifyColor { get { return lblNotify.ForeColor; } set { lblNotify.ForeColor = value; } }

        public Color ContentColor { get { return lblContent.ForeColor; } set { lblContent.ForeColor = value; } }
    }

    /// <summary>
    /// 订单编号列表（可复制）
    /// </summary>
    public class OrderCodeShowView : XtraForm
    {
        private Label lblMessage;
        private TextBox txtCodes;

        public OrderCodeShowView()
        {
            Text = "订单信息";
            ClientSize = new Size(420, 280);
            StartPosition = FormStartPosition.CenterScreen;
            lblMessage = new Label { Location = new Point(10, 10), Size = new Size(400, 30) };
            txtCodes = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 45), Size = new Size(400, 225) };
            Controls.Add(lblMessage);
            Controls.Add(txtCodes);
        }

        public void InitView(string message, IList<string> orderCodes)
        {
            lblMessage.Text = message;
            txtCodes.Text = orderCodes == null ? string.Empty : string.Join("\r\n", orderCodes);
        }
    }
}
