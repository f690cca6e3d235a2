// IBuyerMessageService: the interface of BuyerMessageService (projects/jalrero.SnOrderPrint/Service/BuyerMessageService.cs), written from that implementer; no part holds it.
using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
