// IDownloadOfVPHDetailDao: the dao interface of the Vipshop order download, written from its caller DownloadOfVPHOrderDetailService (no part holds it).
using Renrafen.ToolBox.DbEntity;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IDownloadOfVPHDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        /// <summary>
        /// 保存一个唯品会订单（isCover：已下载的订单是否覆盖）
        /// </summary>
        void SaveOrderDetail(vipapis.delivery.DvdOrder order, Sys_shop shop, bool isCover);
    }
}
