// IDownloadOfOrderDetailPresenter: the presenter interface of the purchase-order download dialog (DownloadOfOrderDetailView), written from its callers (no part of this tool holds it).
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum, bool isDaixiao);
        void Stop();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}
