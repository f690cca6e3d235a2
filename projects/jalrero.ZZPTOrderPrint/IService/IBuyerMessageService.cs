// IBuyerMessageService: the interface of BuyerMessageService, written from that implementer (no part of this tool holds it).
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
