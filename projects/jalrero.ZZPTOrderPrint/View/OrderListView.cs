/*
 * Declares one part of a partial DevExpress user control with an empty static constructor.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace jalrero.ZZPTOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Its body is empty, so it sets up no static state.
        /// </summary>
        static OrderListView() { }
    }
}
