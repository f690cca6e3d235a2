// The Dao interface of this tool's download (part 107, DownloadOfRRDOrderDetailDao.cs), written from its implementer; no part of this tool holds it.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Rrd.Api.Object.Order;

namespace jalrero.RRDOrderPrint.IDao
{
    public interface IDownloadOfRRDDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(Order orderDetail, Sys_shop shop, bool isCover);
    }
}
