// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView, the order list view and the print settings dialog call (no part of
// this tool holds it).
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MLSOrderPrint.IPresenter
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
        IList<Sys_shipCompany> GetShipCompanys();
        string SendOrder(Bill_order order, int logisticsCompanyId, string logisticsNo);
        void ShowPrintSetView();
        List<string> GetCurrentPrinters();
        void SavePrintSet(Bill_printSet printSet);
    }
}
