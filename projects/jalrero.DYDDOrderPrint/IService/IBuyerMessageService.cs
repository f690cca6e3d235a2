// IBuyerMessageService: the service interface of BuyerMessageService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
