// IShipTmpAndLogisticNoPresenter: the interface of the order query tool's ShipTmpAndLogisticNoPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        IPrintSetPresenter PrintSetPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        string Printer { get; }
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount);
        void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
        int AutoType { get; }
        bool AutoCreate { get; }
        bool UniteLogisticNo { get; }
        Sys_shipTemplate ShipTemplate { get; }
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite,bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string Check();
        bool IsDzmd(string shipCompanyname);
        DataTable GetShowShipCompnay();
        IList<string> GetPrinters();
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SaveShipTemplate(Sys_shipTemplate template);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Bill_printSet GetPrintSet();
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; }
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; }
        ISendGoodsAddressPresenter sendGoodsAddressPresenter { get; }
        void CanDzmdManage(int Id);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
    }
}
