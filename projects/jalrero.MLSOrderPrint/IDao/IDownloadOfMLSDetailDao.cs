// IDownloadOfMLSDetailDao: the Dao of DownloadOfMLSOrderDetailService (saves one downloaded order), written from its caller (no part of this tool holds it).
using MLSSdk.Response.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.MLSOrderPrint.IDao
{
    public interface IDownloadOfMLSDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OpenApiOrderDetailResDtos order, Sys_shop shop, bool isCover);
    }
}
