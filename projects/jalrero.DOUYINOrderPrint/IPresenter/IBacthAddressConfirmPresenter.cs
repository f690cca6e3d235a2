// IBacthAddressConfirmPresenter: the presenter interface of BacthAddressConfirmPresenter, written from it (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Extra;
using Renrafen.ToolBox.Platform;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Presenter;
using jalrero.DOUYINOrderPrint.View;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBacthAddressConfirmPresenter
    {
        void Start(ref IList<Bill_order> Orderlist, ref IList<Bill_order> list);
        void Start(IList<Bill_order> Orderlist, bool IsRemoveOrder);
        void Start(IList<Bill_order> Orderlist, bool IsRemoveOrder, bool IsClose);
        void ChangeAddress(ref IList<Bill_order> orderlist, ref IList<Bill_order> ChangeOrder);
        void ChangeAddress(ref IList<Bill_order> orderlist, ref IList<Bill_order> ChangeOrder, bool IsRemoveOrder);
        bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type);
        bill_RefundMsg GetMsgByOrderCode(string ordercode);
        bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms);
        IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms);
    }
}
