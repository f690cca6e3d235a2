// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView and the order list view call (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.RRDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void SaveSellerNote(Bill_order order, string note);
        void AbandonOrder(IList<int> orderIds);
        void RecoveryOrder(IList<int> orderIds);
        void DelOrder();
    }
}
