// IDownloadOfYZDetailDao: the Dao of the order download service (DownloadOfYZOrderDetailService, part 189), written from its calls (no part holds it).
using ObdeBex.Response.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IDownloadOfYZDetailDao : ICommonDaoBase
    {
        /// <summary>
        /// 保存一个订单（已有的订单 isCover 为 true 时覆盖），成功返回 true
        /// </summary>
        bool SaveOrderDetail(OrderDetailOrder order, Sys_shop shop, bool isCover);
    }
}
