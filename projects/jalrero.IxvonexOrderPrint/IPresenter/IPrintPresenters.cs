// The presenter interfaces of this tool's printing (no part of this tool holds them), written from their implementers here and their callers:
// ShipTmpAndLogisticNoPresenter (part 151), the order list and the print dialogs.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DalreTro.Response;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.IxvonexOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        bool CheckIsExit();
    }

    public interface IShipTmpAndLogisticNoPresenter
    {
        string Printer { get; }
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; }
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check();
        bool IsDzmd(string shipCompanyname);
        DataTable GetShowShipCompnay();
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SaveShipTemplate(Sys_shipTemplate template);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Bill_printSet GetPrintSet();
        void CanDzmdManage(int Id);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        bool CheckIsExit();
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        void SendGoodsAddressManage(int templateId);
        void TMSSendGoodsAddressManage(int templateId);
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

    public interface IPrintSetPresenter
    {
        void Start();
        IList<string> GetPrinters();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
    }

    public interface IEncryptAndDecryptDataPresenter
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId);
    }
}
