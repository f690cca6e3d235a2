// The e-waybill account set-up windows that OrderPrintByCaiNiaoPresenter opens (showSetView, showNotPddSetView); no part holds them,
// and the presenter only shows them: the plainest window of each.
using System.Drawing;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class TMSAccountSetView : XtraForm
    {
        public TMSAccountSetView()
        {
            this.Text = "电子面单账号设置";
            this.ClientSize = new Size(400, 300);
        }
    }

    public class PddDZMDAccountView : XtraForm
    {
        public PddDZMDAccountView()
        {
            this.Text = "电子面单账号设置";
            this.ClientSize = new Size(400, 300);
        }
    }
}
