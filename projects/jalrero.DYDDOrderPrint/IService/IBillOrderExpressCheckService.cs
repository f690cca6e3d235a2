// IBillOrderExpressCheckService: the express-trace check that OrderListService hands delivered orders to (IsTurn, UpdateLogisticsMessage);
// no part of this tool holds it or its implementer (the KS tool's part 109 has one for its platform).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBillOrderExpressCheckService
    {
        bool IsTurn { get; set; }
        IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message);
    }
}
