// The Dao interface of this tool, written from its caller (part 072, DownloadOfPQDOrderDetailService.cs); no part of this tool holds it.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PQDOrderPrint.IDao
{
    public interface IDownloadOfPQDDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(PQDSDK.Order order, Sys_shop shop, bool isCover);
    }
}
