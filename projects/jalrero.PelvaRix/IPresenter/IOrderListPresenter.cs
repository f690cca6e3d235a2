// IOrderListPresenter: the interface of the tool's OrderListPresenter, which the order list view (part 103), its ship dialog and the tool's
// start call (no part holds either).
using System.Collections.Generic;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        OrderGridColumnAndDataEntity SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition, out int pageCount, out int orderCount);
        DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity);
        Bill_order GetBillOrderById(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchSendItem(IList<int> orderIdList);
        IList<Bean> GetAllExpressCompany();
        List<SendItemStateEntity> SendItem(IList<Bill_order> orderList);
    }
}
