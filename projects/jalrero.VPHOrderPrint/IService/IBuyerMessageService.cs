// IBuyerMessageService: written from its implementer (BuyerMessageService.cs): its public members.
using Pdd.Api.Request;
using Pdd.Api.Util.RPC;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Map;
using Renrafen.ToolBox.Tool;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
