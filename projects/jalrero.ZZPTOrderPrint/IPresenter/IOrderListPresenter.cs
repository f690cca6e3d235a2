// IOrderListPresenter: the presenter of the order list, written from its callers StartOrderPrintPresenter, ManageShortTitlePresenter (part 162)
// and the list view after the Kuaishou tool's interface (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        void Dispose();
        IList<BeanWithImg> GetAllShopWithImage();
        bool CreatNewShop();
        IList<Bill_grid> GetBillGrids();
        IList<Bill_gridColumn> GetGridColumns(string gridCode);
        IList<Bill_order> SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isRefresh);
        void OnBatchEditSellerNote(IList<int> codeList, string orderRemark, int orderRemarkFlag);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchDeleteOrderList(int shopid);
        DialogResult OnColumnShowSetting();
        void SetBillOrderSort();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnEditMerchantCode();
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<string> GetPrinters();
        void PrintDelivery(IList<Bill_order> selectedOrders, string printer, string invoiceTmpName, bool isView);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
    }
}
