// IBatchDeleteOrderService: the interface of the order query tool's BatchDeleteOrderService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
