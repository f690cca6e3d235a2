// IDownloadOfBBDetailDao: the order store of the download, written from its caller DownloadOfBBOrderDetailService (no part holds it).
using BBSdk.Domain.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IDownloadOfBBDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderDetailInfo orderDetail, Sys_shop shop);
    }
}
