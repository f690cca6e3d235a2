// IBuyerMessageService: the interface of the order query tool's BuyerMessageService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
