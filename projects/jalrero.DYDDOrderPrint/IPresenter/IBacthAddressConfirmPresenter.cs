// IBacthAddressConfirmPresenter: the presenter interface of BacthAddressConfirmPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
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
        bill_RefundMsg GetMsgByWhere(string wheresql, params object[] parms);
        IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, params object[] parms);
    }
}
