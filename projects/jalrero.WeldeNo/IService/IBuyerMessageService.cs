// IBuyerMessageService: the interface of BuyerMessageService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
