// IBuyerMessageService: the interface that BuyerMessageService implements and its callers use (no part holds it); written from BuyerMessageService's public members.
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.IService;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
