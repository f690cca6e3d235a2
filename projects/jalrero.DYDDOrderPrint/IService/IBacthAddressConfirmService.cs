// IBacthAddressConfirmService: the service interface of BacthAddressConfirmService, written from it (no part holds it).
using JALDATRO.Request;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Service;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBacthAddressConfirmService
    {
        void ChangeAddress(ref IList<Bill_order> Orderlist, ref IList<Bill_order> ChangeOrder);
        void ChangeAddress(ref IList<Bill_order> Orderlist, ref IList<Bill_order> ChangeOrder,bool IsRemoveOrder);
        bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type);
        bill_RefundMsg GetMsgByOrderCode(string ordercode);
        bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms);
        object ChangeAddress(params object[] obj);
        void UpdateAddress(IList<Bill_order> listorder);
        void SaveOrder(object para);
        IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms);
        IList<IList<T>> SplitList<T>(IList<T> list, int num);
    }
}
