// IDownloadOfYhdOrderDetailDao: the interface of DownloadOfYhdOrderDetailDao (091), written from it and its caller
// DownloadOfYhdOrderDetailService (093); no part holds it.
using Renrafen.ToolBox.Common;
using Yhd.Api.Object.Order;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IDownloadOfYhdOrderDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderInfo orderinfo, int shopId, bool isCover);
        string ToolCode { get; set; }
    }
}
