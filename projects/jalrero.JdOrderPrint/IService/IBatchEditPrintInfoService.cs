// IBatchEditPrintInfoService: the interface of BatchEditPrintInfoService, the members BatchEditPrintInfoPresenter calls (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
