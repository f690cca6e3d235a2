// IDownLoadOrderDetailDao: the download's order store, written from its caller DownloadOfOrderDetailService (no part of this tool holds it).
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void SaveOrder(Sys_shop shop, ZZPTSDK.Object.Order.Order order);
    }
}
