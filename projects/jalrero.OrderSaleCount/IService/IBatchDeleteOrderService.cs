// IBatchDeleteOrderService: the interface of the order query tool's BatchDeleteOrderService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
