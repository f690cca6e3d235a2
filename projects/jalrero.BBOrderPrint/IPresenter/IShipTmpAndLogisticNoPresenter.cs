// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        bool IsDzmd(string shipCompanyname);
        DataTable GetShowShipCompnay();
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Sys_shipTemplate> GetAllShipTemplate();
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
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void TMSSendGoodsAddressManage(int templateId);
        void PDDSendGoodsAddressManage(int templateId);
        void NotPDDSendGoodsAddressManage(int templateId);
        Sys_shipTemplate ShipTemplate { get; set; }
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        string Check();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        string Printer { get; }
    }
}
