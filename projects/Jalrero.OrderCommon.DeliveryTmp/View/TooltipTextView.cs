// Jalrero.OrderCommon.DeliveryTmp.View.TooltipTextView: the tooltip window that TooltipTextPresenter shows, written from its calls.
using System.Drawing;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DeliveryTmp.View
{
    /// <summary>
    /// 提示文字窗口：无边框，不抢焦点
    /// </summary>
    public class TooltipTextView : Form
    {
        private readonly Label _lblMessage = new Label { AutoSize = true, MaximumSize = new Size(400, 0), Padding = new Padding(4) };

        public TooltipTextView()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Info;
            this.Controls.Add(_lblMessage);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void SetViewMessage(string message)
        {
            _lblMessage.Text = message;
        }

        /// <summary>
        /// 关闭提示
        /// </summary>
        public void Stop()
        {
            if (!this.IsDisposed)
            {
                this.Close();
            }
        }
    }
}
