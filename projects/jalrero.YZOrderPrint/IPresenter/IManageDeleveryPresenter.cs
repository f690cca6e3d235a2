// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter (系统设置 → 发货人管理), written from it and its callers, the order list and ManageDeleveryView (no part holds it).
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        void Start();
        void Refresh();
        void Dispose();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
