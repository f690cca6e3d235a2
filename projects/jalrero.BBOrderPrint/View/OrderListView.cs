/*
 * Holds the state of the order list control: two static fields hold an order with its product
 * details and a sorted order list, and private fields hold the shop list, a system id, the
 * _isUnite flag and paging counters; the shown code reads none of them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using RenrafenCommonUtil;
using jalrero.BBOrderPrint.Common;
using jalrero.Common;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Renrafen.ToolBox.Controls;
using DevExpress.XtraBars;
using jalrero.BBOrderPrint.Service;
using Jalrero.OrderCommon.Common;
using DevExpress.XtraBars.Docking;
using System.Web;
using DevExpress.Utils;
using jalrero.BBOrderPrint.IPresenter;
using System.Security.Policy;
using jalrero.Controls;

namespace jalrero.BBOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 变量
        /// <summary>
        /// Being static, this value and sortingBillOrderList are shared by every OrderListView
        /// instance, so one control's assignment replaces what all others see.
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity;
        public static IList<Bill_order> sortingBillOrderList;
        private int _orderId;//存储批量修改pos时第一个修改的订单ID，确保批量修改的步骤
        private IList<Sys_shop> _shopList;
        private int _sysId;
        private bool _isUnite;
        /// <summary>
        /// Both paging counters start at zero.
        /// </summary>
        private int _pageCount = 0;
        private int _pageNum = 0;
        private bool _isTurnPage;
        private int _orderCount;
        private int _pageSize;
        #endregion
    }
}
