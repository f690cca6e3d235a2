// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView, the order list view and the express-slip dialog call (no part of this tool holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.Zhe800OrderPrint.IPresenter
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
        IList<Sys_shipTemplate> GetShipTemplates();
        string PrintLogistics(IList<Bill_order> orders, Sys_shipTemplate shipTemplate, string printer, bool isPreview);
        Bill_deliveryAddress SetDefaultSaler(IList<Bill_order> orders);
        int TradeRate(IList<int> orderIds);
    }
}
