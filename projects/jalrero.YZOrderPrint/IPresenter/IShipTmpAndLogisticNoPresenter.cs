// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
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
        void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint);
        void CanDzmdManage(int Id);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void TMSSendGoodsAddressManage(int templateId);
        void PDDSendGoodsAddressManage(int templateId);
        void NotPDDSendGoodsAddressManage(int templateId);
        IPrintSetPresenter PrintSetPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter { get; set; }
        string Printer { get; }
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; set; }
        Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter sendGoodsAddressPresenter { get; set; }
    }
}
