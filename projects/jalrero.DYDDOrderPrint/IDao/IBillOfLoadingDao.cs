// IBillOfLoadingDao: the dao interface of BillOfLoadingDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox;
using System.Collections.Generic;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
