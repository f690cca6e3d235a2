// IJDWaybillDao: the interface of JDWaybillDao, written from it and its callers (no part holds it).
using System;
using System.Linq;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.FrameDao;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.CommonUtil.SqlHelper;
using Renrafen.CommonUtil;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill);
        void DeleteCount(string time);
    }
}
