// IJDWaybillDao: the interface of JDWaybillDao, written from it and its callers (no part holds it).
using System;
using System.Linq;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ToolBox.FrameDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil.SqlHelper;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill);
        void DeleteCount(string time);
    }
}
