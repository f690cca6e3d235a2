// IDownloadOfDDDetailDao: the Dao of the order download service (DownloadOfDDOrderDetailService, part 252), written from its call (no part holds it).
using DangDangSDK.Response.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IDownloadOfDDDetailDao : ICommonDaoBase
    {
        /// <summary>
        /// 保存一个订单的详情（已有的订单 isCover 为 true 时覆盖）
        /// </summary>
        bool SaveOrderDetail(OrderDetailsGetResponse detail, Sys_shop shop, bool isCover);
    }
}
