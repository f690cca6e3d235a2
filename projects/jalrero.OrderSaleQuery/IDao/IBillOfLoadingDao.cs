// IBillOfLoadingDao: the interface of the order query tool's BillOfLoadingDao (no part holds it), written from its implementer's public members.
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
        IList<Bill_orderProduct> GetBillProdect(int sysId, string orderIds);
    }
}
