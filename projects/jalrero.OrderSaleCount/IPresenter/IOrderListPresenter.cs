// IOrderListPresenter: written from its implementer OrderListPresenter.cs (no part holds it).
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity.Enum;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IOrderListPresenter
    {
        IOrderEnterPresenter OrderEnterPresenter { get; }
        IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        void showBuyerMessage();
        IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter { get; }
        IBatchEditSellerNotePresenter BatchEditSellerNotePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBillOfLoadingPresenter BillOfLoadingPresenter { get; }
        IUpdateSysDatePresenter UpdateSysDataPresenter { get; }
        IBatchEditExpressPricePresenter BatchEditExpressPricePresenter { get; }
        ISearchExpressFeePresenter SearchExpressFeePresenter { get; }
        ISearchExpressCountPresenter SearchExpressCountPresenter { get; }
        ISearchOrderPayCountPresenter SearchOrderPayCountPresenter { get; }
        ISearchDistrictDataPresenter SearchDistrictDataPresenter { get; }
        ISearchProductProfitDataPresenter SearchProductProfitDataPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductCost(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(int sortingStyle);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        void ShowExportView(int searchType,object data,string exportTime);
        IList<BeanWithImg> GetAllSysList();
        IList<BeanWithImg> GetSearchType();
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter { get; }
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void AbandonOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnDeleteHistoryOrder();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchEditExpressPrice();
        IList<ScalesStatisticsData> SearchScalesData(string startTime, string endTime,int shopid);
        IList<Bill_order> GetSaleOrders(string startTime, string endTime, int shopid);
        IList<ExpressStatisticsData> OnSearchExpressFee(string startTime, string endTime);
        IList<ExpressCountData> OnSearchExpressCount(out int orderCount, string startTime, string endTime, bool isExpressStatics);
        IList<orderPayData> OnSearchOrderPayCount(string startTime, string endTime);
        IList<DistrictStatisticsData> OnSearchDistrictData(string startTime, string endTime);
        IList<ProductProfitData> OnSearchProductProfitData(string startTime, string endTime, int sysid, string condition);
        IList<ProductScalesSortData> OnSearchProductScalesSortData(string startTime, string endTime, int sysid);
        Bill_order GetBillOrder(string orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address, int companyId);
        void SetSysId(bool isZYorder);
        bool ShowOrderEnterView();
        bool ShowOrderImportView();
        DialogResult UpdateSysData();
        void RecoveryOrder(IList<int> codeList);
    }
}
