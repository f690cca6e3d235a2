// IDownloadOfPDDDetailDao: the dao that the factory order download (DownloadOfCJDDOrderDetailService) saves its orders through, written from its calls (no part holds it).
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IDownloadOfPDDDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        /// <summary>
        /// 快递分拣策略：地区对应的快递公司
        /// </summary>
        DataTable GetDistrictIdAndCompanyId();

        /// <summary>
        /// 保存一个厂家代打订单（新订单插入，已有订单更新）
        /// </summary>
        bool SaveOrderDetail(OBLALIA.Response.fds.fdsOrder order, Sys_shop shop, bool isCover, bool isSort, DataTable dt);
    }
}
