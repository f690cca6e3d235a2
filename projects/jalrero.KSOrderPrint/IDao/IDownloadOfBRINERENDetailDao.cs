// IDownloadOfBRINERENDetailDao: the Dao that converts one Kuaishou order (its detail, and the list entry it came with) into the tool's order
// and products and saves them; written from its callers (download, order list, ship services); no part holds it.
using KSSDK.Response;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IDownloadOfBRINERENDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        bool SaveOrderDetail(OrderDetailData detail, Sys_shop shop, OrderDetailData listOrder);
    }
}
