// IBatchDeleteOrderService: the interface that BatchDeleteOrderService implements and its callers use (no part holds it); written from BatchDeleteOrderService's public members.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
