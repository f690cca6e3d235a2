// IBatchDeleteOrderListDao: the dao interface of this tool's BatchDeleteOrderListDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
