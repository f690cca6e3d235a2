// IDownLoadOrderDetailDao: the order store that DownloadOfOrderDetailService (part 134) saves each downloaded order through; written from that caller. No part of this tool implements it.
using Renrafen.ToolBox.DbEntity;
using ZALLEFEN.Response;

namespace jalrero.JGOrderPrint.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void SaveOrder(Sys_shop shop, Order order);
    }
}
