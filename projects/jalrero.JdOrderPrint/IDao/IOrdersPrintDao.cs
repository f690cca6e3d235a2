// IOrdersPrintDao: the dao interface of OrdersPrintDao (Dao/OrderDaos.cs), written with it from the services that call it.
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IOrdersPrintDao
    {
        string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey);
    }
}
