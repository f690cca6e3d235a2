// IDownloadOfOrderDetailPresenter: written from its implementer (DownloadOfOrderDetailPrensenter.cs): its public members.
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        DownloadOfOrderDetailView View { get; set; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum);
        void Stop();
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}
