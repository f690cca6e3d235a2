// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter (快递单模板与运单号), written from it and its callers
// (the print presenters, ShipTmpAndLogisticNoView; no part holds it).
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        string Printer { get; }
        Sys_shipTemplate ShipTemplate { get; }
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors, bool markPrinted = true);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check();
        bool IsDzmd(string shipCompanyname);
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Bill_printSet GetPrintSet();
        void CanDzmdManage(int Id);
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void SendGoodsAddressManage(int templateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        Sys_shipTemplate GetShipTemplateById(int id);
        void SaveShipTemplate(Sys_shipTemplate template);
    }
}
