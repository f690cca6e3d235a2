// IDownloadOfELMDDDetailDao: the interface of DownloadOfELMDDOrderDetailDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IDownloadOfELMDDDetailDao : ICommonDaoBase
    {
        void InitInfo();

        bool SaveOrderDetail(ELMSDK.Response.OrderDetailData orderdetail, Renrafen.ToolBox.DbEntity.Sys_shop shop);

        string GetShipOrderList(List<ShippedOrderEntity> shipEntity);
    }
}
