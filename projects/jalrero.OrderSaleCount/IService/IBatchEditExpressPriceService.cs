// IBatchEditExpressPriceService: written from its implementer BatchEditExpressPriceService.cs (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchEditExpressPriceService
    {
        IList<Sys_shipTempLate> GetAllShipTemplate();
        bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList);
    }
}
