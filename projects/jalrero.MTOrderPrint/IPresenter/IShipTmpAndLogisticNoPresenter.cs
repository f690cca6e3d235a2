// IShipTmpAndLogisticNoPresenter: written from its implementer (ShipTmpAndLogisticNoPresenter.cs): its public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter { get; set; }
        string Printer { get; }
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; }
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter , bool IsShowCount);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter , bool IsShowCount, int TempId);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder,bool isUnite, bool needSaveLogisticNo,out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        void SaveLogisticOrder( Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check();
        bool IsDzmd(string shipCompanyname);
        DataTable GetShowShipCompnay();
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId,string printer);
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
        ISendGoodsAddressPresenter sendGoodsAddressPresenter { get; set; }
        void SendGoodsAddressManage(int templateId);
        void TMSSendGoodsAddressManage(int templateId);
        void PDDSendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        bool CheckIsExit();
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void SetVisible(string value);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename);
    }
}
