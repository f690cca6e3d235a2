// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService (part 022), written from it with its public members (no part of this tool holds it).
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
