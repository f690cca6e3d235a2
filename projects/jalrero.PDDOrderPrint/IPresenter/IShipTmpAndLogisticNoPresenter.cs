// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        IPrintSetPresenter PrintSetPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter { get; set; }
        string Printer { get; }
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; }
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check(ref string cpCode);
        string Check();
        bool IsDzmd(string shipCompanyname);
        DataTable GetShowShipCompnay();
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show = null);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SaveShipTemplate(Sys_shipTemplate template);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Bill_printSet GetPrintSet();
        Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter sendGoodsAddressPresenter { get; set; }
        void CanDzmdManage(int Id);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
    }
}
