// IDownloadOfOrderDetailPresenter: the presenter interface of the order download dialog, written from OrderListPresenter's and
// DownloadOfOrderDetailView's calls (no part of this tool holds it).
using jalrero.JdOrderPrint.DbEntity.ViewEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, out int totalCount);
        void Stop();
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void Dispose();
    }
}
