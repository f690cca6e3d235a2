// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView and the order list view call (no part of this tool holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JPOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_grid> GetBillGrids();
        IList<Bill_gridColumn> GetGridColumns(string gridCode);
        IList<Bill_order> GetOrderList(int shopId, string gridCode, string orderCode);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void ShowDeleverBillSetCntView(string templateFile);
        bool ShowColumnShowsSetView();
    }
}
