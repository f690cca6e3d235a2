// IDownloadOfJPDetailDao: the order store of the download, written from DownloadOfJPOrderDetailDao and its caller DownloadOfJPOrderDetailService (no part holds it).
using CaldeRel.Domain;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JPOrderPrint.IDao
{
    public interface IDownloadOfJPDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderDetailInfo orderDetail, Sys_shop shop);
        string ToolCode { get; set; }
    }
}
