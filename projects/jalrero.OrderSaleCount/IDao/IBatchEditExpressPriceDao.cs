// IBatchEditExpressPriceDao: written from its implementer BatchEditExpressPriceDao.cs (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBatchEditExpressPriceDao
    {
        IList<Sys_shipTempLate> GetAllShipTemplate();
        bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList);
    }
}
