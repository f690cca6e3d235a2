/*
 * Adds to the OrderListView partial class one private delegate type for methods taking a single
 * object and returning nothing.
 */
using System.Windows.Forms;
using jalrero.Tool.Utils;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.IPresenter;
 using jalrero.DbEntity;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 更新UI界面用到的委托
        /// <summary>
        /// Private, so only OrderListView code can name it.
        /// </summary>
        private delegate void ShowTips(object obj);
        #endregion
    }
}
