// IOrderListPresenter: the interface of this tool's OrderListPresenter (no part holds it), with the members its callers (StartOrderPrintPresenter, OrderListView, DistinctSettingView) use.
namespace jalrero.CaiGouDan.IPresenter
{
    public partial interface IOrderListPresenter
    {
        void Start();
        void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite);
        void LoadOrderDetails(int orderId);
        void OnBatchSendItem(int cannotSendCount, System.Collections.Generic.IList<jalrero.CaiGouDan.DbEntity.Bill_order> orderList);
        void OnManageDelevery();
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, bool isDaixiao);
        System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> GetAllCityByProvinceId(int provinceId);
        System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> GetAllDistrictByCityId(int cityId);
    }
}
