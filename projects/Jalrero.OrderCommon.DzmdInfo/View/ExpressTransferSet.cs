// The 安能 blind-area transfer setting that ExpressTransferSetPresenter opens (no part holds it): whether 安能 orders refused for an
// address outside coverage are sent again through the must-accept interface (AppConfig/ExpressTransfer/ExpressTransferSet, read when
// 安能 numbers are fetched).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ExpressTransferSet : XtraForm
    {
        private readonly CheckBox chkTransfer;

        public ExpressTransferSet()
        {
            this.Text = "安能快递盲区转件设置";
            this.ClientSize = new Size(320, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            chkTransfer = new CheckBox { Name = "chkTransfer", Text = "盲区订单转件（超区时改用必达接口）", Location = new Point(20, 20), AutoSize = true };
            Button btnSave = new Button { Name = "btnSave", Text = "保存", Location = new Point(210, 65) };
            btnSave.Click += (s, e) =>
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ExpressTransfer", "ExpressTransferSet", chkTransfer.Checked ? "true" : "false");
                this.Close();
            };
            this.Controls.AddRange(new Control[] { chkTransfer, btnSave });
        }

        /// <summary>
        /// The presenter calls Show() and then ShowDialog(): Show reads the saved setting into the box (the form itself is shown modal).
        /// </summary>
        public new void Show()
        {
            chkTransfer.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "ExpressTransfer", "ExpressTransferSet", "") == "true";
        }
    }
}
