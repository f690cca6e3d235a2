// IDownLoadOrderDetailDao: the interface that DownLoadOrderDetailDao implements, with the members DownloadOfOrderDetailService calls (no part holds it).
using System.Data;
using PelleVio.Domain.Order;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void SaveOrder(Sys_shop shop, VOrder orderInfo, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
    }
}
