// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView, the order list view and the download dialog call (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId);
        void ShowDownloadView(int shopId);
        bool CheckCondition();
        OrderConditionEntity GetConditionValue(int shopId);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        string GetFailCodes();
        DataTable GetExportOrderTable(IList<int> orderIdList);
        void ShowExportColumnSet();
        void ShowSortSetting();
        void ShowPrintSet();
    }
}
