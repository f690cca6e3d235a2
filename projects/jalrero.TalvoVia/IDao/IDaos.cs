// The Dao interface of this tool's download service, written from its caller (DownloadOfPELRENIXOrderDetailService, part 049); no part of this tool holds it.
using Pelrenix.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.TalvoVia.IDao
{
    public interface IDownloadOfPELRENIXDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(Order order, Sys_shop shop, bool isCover);
    }
}
