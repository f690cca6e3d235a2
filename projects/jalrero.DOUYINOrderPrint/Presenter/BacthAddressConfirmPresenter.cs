/*
 * Opens the batch address confirmation dialog over a list of orders, and forwards address changes
 * and refund-message lookups to the injected service. Each Start overload builds a new dialog,
 * gives it this presenter, sets its two flags, loads the grid and shows it with ShowDialog, so no
 * dialog state carries over between calls. The other methods hold no logic of their own and return
 * whatever the service returns.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Extra;
using Renrafen.ToolBox.Platform;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// 解析批量地址弹框的列表，收货人为空或者星号的订单将弹框进行，列表显示，该处理以及修改
    /// </summary>
    public class BacthAddressConfirmPresenter : IBacthAddressConfirmPresenter
    {
        /// <summary>
        /// Set once in the constructor; every address and refund call goes through it.
        /// </summary>
        private IBacthAddressConfirmService _Service;
        public BacthAddressConfirmPresenter(IBacthAddressConfirmService BacthAddressConfirmService)
        {
            _Service = BacthAddressConfirmService;
        }
        /// <summary>
        /// 弹框
        /// </summary>
        /// <param name="Orderlist">原生list</param>
        /// <param name="list">处理后的list</param>
        public void Start(ref IList<Bill_order> Orderlist, ref IList<Bill_order> list)
        {
            // Presenter is assigned first, then the flags, and only then InitDataGridView and
            // ShowDialog, so the view already has its presenter and settings while it fills the
            // grid.
            var _BacthAddressConfirm = new BacthAddressConfirm();
            _BacthAddressConfirm.Presenter = this;
            _BacthAddressConfirm._IsRemoveOrder = true;
            _BacthAddressConfirm._IsClose = false;
            // Both lists are passed by ref, so if the dialog reassigns either variable, the
            // caller's Orderlist or list sees the new reference after Start returns.
            _BacthAddressConfirm.InitDataGridView(ref Orderlist, ref list);
            _BacthAddressConfirm.ShowDialog();
        }
        /// <summary>
        /// 弹框
        /// </summary>
        /// <param name="Orderlist">原生list</param>
        /// <param name="IsRemoveOrder">是否修改原地址</param>
        public void Start(IList<Bill_order> Orderlist, bool IsRemoveOrder)
        {
            var _BacthAddressConfirm = new BacthAddressConfirm();
            _BacthAddressConfirm.Presenter = this;
            _BacthAddressConfirm._IsRemoveOrder = false;
            _BacthAddressConfirm._IsClose = false;
            // The same variable is passed for both ref parameters, so inside InitDataGridView the
            // source list and the processed list alias one caller variable, and anything the
            // dialog does to either shows up in Orderlist.
            _BacthAddressConfirm.InitDataGridView(ref Orderlist, ref Orderlist);
            _BacthAddressConfirm.ShowDialog();
        }
        /// <summary>
        /// 弹框
        /// </summary>
        /// <param name="Orderlist">原生list</param>
        /// <param name="IsRemoveOrder">是否修改原地址</param>
        /// <param name="IsClose">处理完关闭窗口</param>
        public void Start(IList<Bill_order> Orderlist, bool IsRemoveOrder, bool IsClose)
        {
            var _BacthAddressConfirm = new BacthAddressConfirm();
            _BacthAddressConfirm.Presenter = this;
            _BacthAddressConfirm._IsRemoveOrder = false;
            // Unlike the two-argument overload, here the close behaviour comes from the caller.
            _BacthAddressConfirm._IsClose = IsClose;
            _BacthAddressConfirm.InitDataGridView(ref Orderlist, ref Orderlist);
            _BacthAddressConfirm.ShowDialog();
        }
        /// <summary>
        /// 更改地址信息【弹框处理的】
        /// </summary>
        /// <param name="orderlist">原订单list</param>
        /// <param name="ChangeOrder">弹框内被处理的订单list</param>
        public void ChangeAddress(ref IList<Bill_order> orderlist, ref IList<Bill_order> ChangeOrder)
        {
            // Both lists are passed on by ref, so the service may replace either caller variable
            // as well as change the list contents.
            _Service.ChangeAddress(ref orderlist, ref ChangeOrder);
        }
        /// <summary>
        /// 更改地址信息【弹框处理的】
        /// </summary>
        /// <param name="orderlist">原订单list</param>
        /// <param name="ChangeOrder">弹框内被处理的订单list</param>
        /// <param name="IsRemoveOrder">是否修改原地址</param>
        public void ChangeAddress(ref IList<Bill_order> orderlist, ref IList<Bill_order> ChangeOrder, bool IsRemoveOrder)
        {
            // Same as the two-list overload, except that IsRemoveOrder is also passed through to
            // the service unchanged.
            _Service.ChangeAddress(ref orderlist, ref ChangeOrder, IsRemoveOrder);
        }
        /// <summary>
        /// 根据订单id获取退款中信息
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type)
        {
            // Type is forwarded as given; the one-argument overload below leaves that choice to
            // the service's own overload.
            return _Service.GetMsgByOrderCode(ordercode, Type);
        }
        /// <summary>
        /// 根据订单id获取退款中信息
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByOrderCode(string ordercode)
        {
            return _Service.GetMsgByOrderCode(ordercode);
        }
        /// <summary>
        /// 查询退款信息
        /// </summary>
        /// <param name="wheresql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByWhere(string wheresql, params object[] parms)
        {
            // wheresql and parms go to the service unchanged, so the caller must build the
            // condition and its parameters to match each other.
            return _Service.GetMsgByWhere(wheresql, parms);
        }
        /// <summary>
        /// 查询退款信息
        /// </summary>
        /// <param name="wheresql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, params object[] parms)
        {
            // List form of GetMsgByWhere; what comes back when nothing matches is decided by the
            // service.
            return _Service.GetListMsgByWhere(wheresql, parms);
        }

    }
}
