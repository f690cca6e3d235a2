// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter, written from it and its callers (no part holds it).
using IPrintSetPresenter = jalrero.TalvoVia.IPresenter.IPrintSetPresenter;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using System.Data;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.Common;
using jalrero.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        ISendGoodsAddressPresenter sendGoodsAddressPresenter { get; set; }
        IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter { get; set; }
        string Printer { get; }
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; }
        ShipTmpAndLogisticNoView LogisticNoView { get; set; }
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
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
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        void CanDzmdManage(int Id);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        bool CheckIsExit();
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void TMSSendGoodsAddressManage(int templateId);
    }
}
