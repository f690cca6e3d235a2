// IBuyerMessageService: the interface of BuyerMessageService, written from it (no part holds it).
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
