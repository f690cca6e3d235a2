// The print presenters' interfaces (IOrdersPrintPresenter, IShipTmpAndLogisticNoPresenter, IChooseSalerPresenter, IEditMerchantCodePresenter),
// written from their implementers and callers after the Kuaishou tool's with the members this tool's print calls (no part of this tool holds them).
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, string printer, string invoiceTmpName, bool isView);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<string> GetPrinters();
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        void ShowJDShop();
        void Dispose();
    }

    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; }
        string Printer { get; }
        void Start(UserControl logisticNoView);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        Dictionary<string, IList<Bill_order>> GroupByPrintNo(IList<Bill_order> listOrder, bool isUnite);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<string> GetPrinters();
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    public interface IChooseSalerPresenter
    {
        void Start(UserControl chooseSalerView, IList<int> shopIdList);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
    }

    public interface IEditMerchantCodePresenter
    {
        void Start();
    }
}
