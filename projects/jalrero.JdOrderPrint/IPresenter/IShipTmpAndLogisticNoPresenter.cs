// IShipTmpAndLogisticNoPresenter: the express-template presenter that the ship and print dialogs read the chosen template, the couriers,
// the printers and the waybill numbers from; no part of this tool holds it: written from its implementer (ShipTmpAndLogisticNoPresenter),
// the members its callers use.
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; set; }
        string Printer { get; }
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter,int TempId);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite,bool needSaveLogisticNo ,out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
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
        void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint);
        void CanDzmdManage(int Id);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void TMSSendGoodsAddressManage(int templateId);
    }
}
