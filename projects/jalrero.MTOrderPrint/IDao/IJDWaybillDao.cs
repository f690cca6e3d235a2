// IJDWaybillDao: the interface of JDWaybillDao, written from it and its callers (no part holds it).
using System;
using System.Linq;
using jalrero.MTOrderPrint.IDao;
using Renrafen.ToolBox.FrameDao;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil.SqlHelper;
using Renrafen.CommonUtil;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill);
        void DeleteCount(string time);
    }
}
