// IBillOfLoadingDao: the interface of this tool's BillOfLoadingDao (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
