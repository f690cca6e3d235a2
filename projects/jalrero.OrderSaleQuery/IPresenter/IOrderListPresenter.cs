// IOrderListPresenter: the interface of the order query tool's OrderListPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity.Enum;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IOrderListPresenter
    {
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
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        void ShowExportView(Dictionary<int, IList<int>> sysIdAndOrderIdList);
        void ShowExportView(IList<int> exportOrderIdList);
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditPrintInfo(Dictionary<int, List<int>> dic);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSellerNote(Dictionary<int, List<int>> dic);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetLogistiscOrDeliveryPrintState(Dictionary<int, List<int>> sysIdAndCodeIdDic, bool isPrinted, bool isLogistisc);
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
        void ShowDefaultProvince();
        void Cancel(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo,int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void ShowOutletsSearchPage(string address, int companyId);
        void SearchColumnsAndData(Sys_shop shop, string buyerNick, string buyerName, string orderCode, string logicNo, string telPhone);
        void LoadOrderDetails(int sysId, int orderId);
        IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo);
        bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(int sysId, Bill_orderProduct product);
        bool SaveOrderDetail(int sysId, Bill_order billOrder);
        Bill_order GetBillOrder(int sysId, string orderId);
    }
}
