// The presenter interfaces of this tool's printing (no part of this tool holds them), written from their implementers here and their callers:
// the order list, the print dialogs and their choosers.
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DDOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> billOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelWaybill(IList<Bill_order> billOrderList, string kind, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        Bill_orders ConvertOrder(Bill_order billOrder);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        Sys_shop GetShopById(int shopId);
    }

    public interface IShipTmpAndLogisticNoPresenter
    {
        string Printer { get; }
        Sys_shipTemplate ShipTemplate { get; }
        void Start(XtraUserControl logisticNoView, bool isShowPrinter, bool isMultiPrinter, bool isShowCount);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check();
        bool IsDzmd(string shipCompanyname);
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Bill_printSet GetPrintSet();
        void CanDzmdManage(int id);
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void SendGoodsAddressManage(int templateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        Sys_shipTemplate GetShipTemplateById(int id);
        void SaveShipTemplate(Sys_shipTemplate template);
    }

    public interface IChooseSalerPresenter
    {
        void Start(XtraUserControl chooseSalerView, IList<int> shopIdList);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        string Check();
        void OnChooseDeliver();
    }

    public interface IChoosePrinterAndTmpPresenter
    {
        void Start(XtraUserControl choosePrinterAndTmpView);
        string Printer { get; }
        string InvoiceTmp { get; }
        string GetLastDeliverPrintNo();
        void SaveLastDeliverPrintNo(string lastDeliverPrintNo);
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit);
        string Check();
    }
}
