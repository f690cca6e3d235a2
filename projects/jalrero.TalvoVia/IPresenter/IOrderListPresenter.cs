// IOrderListPresenter: the presenter interface of OrderListPresenter, written from it and its callers (the order list view and the dialogs
// that call back into it); no part holds it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IOrderListPresenter
    {
        void showBuyerMessage();
        void Start();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        void MissedOrderSearchView();
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList(int shopid);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        Bill_order GetBillOrder(string orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void ShowLogisticsNoCount(int sysId);
        Bill_order GetBillOrderById(int orderId);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void ShowDefaultProvince();
        DialogResult ShowUniteMessage(string message, bool unite);
    }
}
