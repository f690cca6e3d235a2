// IBuyerMessageService: the interface of the order query tool's BuyerMessageService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
