// The tip that OrderListView shows under the receiver's phone box when the number is longer than 11 characters (no part holds it).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.OrderPrint.View
{
    public class VerifyToolTipView : XtraForm
    {
        public VerifyToolTipView()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(300, 30);
            this.BackColor = Color.LightYellow;
            Label text = new Label { Text = "手机号码超过11位，请核对后再保存", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            text.Click += (s, e) => this.Close();
            this.Controls.Add(text);
        }

        /// <summary>
        /// 显示提示（点击关闭）
        /// </summary>
        public void SetViewShow()
        {
            this.Show();
        }
    }
}
