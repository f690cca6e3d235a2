// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView and the order list view call (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.YHDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        OrderGridColumnAndDataEntity GetOrderList(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState);
        OrderGridColumnAndDataEntity GetUniteOrderList(int shopId);
        bool IsUniteShow { get; }
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void ShowManageShortTitleView();
        void SetBillOrderUnite();
    }
}
