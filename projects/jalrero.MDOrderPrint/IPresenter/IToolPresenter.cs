// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView, the order list view and its dialogs call (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.MDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        string GetFailCodes();
        void EditSellerNote(IList<int> orderIds, string note, int flag, Action finished);
        IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> GetShipCompanies();
        IList<Bill_order> GetOrders(IList<int> orderIds);
        string Ship(IList<Bill_order> orders, int shipCompanyId);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        void ShowExportColumnSet();
        List<string> GetPrinters();
        void PrintGoods(IList<int> orderIds, string printer, bool preview);
        IList<Sys_shipTemplate> GetShipTemplates();
        string PrintLogistics(IList<int> orderIds, Sys_shipTemplate shipTemplate, string printer, bool preview, bool plural);
        InvoiceBillPrintSettingEntity ReadPrintSetting();
        void SavePrintSetting(InvoiceBillPrintSettingEntity setting);
    }
}
