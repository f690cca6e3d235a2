// ValidateMsgView: the check-message dialog that the item views (ItemIxvonexView, ItemJingDongView) open when an item fails its checks; no part holds it, so it is the plainest form their calls need (InitializeView with the messages, ShowDialog).
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.View
{
    public class ValidateMsgView : Form
    {
        private readonly ListBox lstMsg = new ListBox();

        public ValidateMsgView()
        {
            Text = "提示";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            lstMsg.SetBounds(10, 10, 400, 200);
            Button btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK };
            btnOk.SetBounds(330, 220, 80, 28);
            Controls.Add(lstMsg);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        /// <summary>列出各条检查信息</summary>
        public void InitializeView(string[] msgs)
        {
            lstMsg.Items.Clear();
            lstMsg.Items.AddRange(msgs);
        }
    }
}
