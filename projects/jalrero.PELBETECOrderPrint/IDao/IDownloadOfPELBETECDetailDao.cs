// IDownloadOfPELBETECDetailDao: the interface of DownloadOfPELBETECOrderDetailDao, written from it and its callers (no part holds it).
using NORDANEX.Response.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PELBETECOrderPrint.IDao
{
    public interface IDownloadOfPELBETECDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(Data orderDetail, Sys_shop shop, bool isCover);

        void SaveOrderDetail(OpenApiOrderDetailResDtos orderDetail, Sys_shop shop, bool isCover);
    }
}
