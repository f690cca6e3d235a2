// IBillOfLoadingDao: the interface of BillOfLoadingDao (no part holds it), written from its implementer's public members.
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
        IList<Bill_orderProduct> GetBillProdect(int sysId, string orderIds);
    }
}
