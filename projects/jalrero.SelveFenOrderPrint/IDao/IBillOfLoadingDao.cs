// IBillOfLoadingDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IBillOfLoadingDao that they call.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
