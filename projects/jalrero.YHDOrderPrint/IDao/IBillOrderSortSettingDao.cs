// IBillOrderSortSettingDao: the interface of BillOrderSortSettingDao (projects/jalrero.YHDOrderPrint/Dao/BillOrderSortSettingDao.cs), written from that implementer; no part holds it.
using System;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
