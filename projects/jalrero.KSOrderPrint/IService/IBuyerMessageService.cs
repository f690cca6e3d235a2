// IBuyerMessageService: the service interface of BuyerMessageService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
