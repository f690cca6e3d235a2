// IJDWaybillDao: the interface of JDWaybillDao, written from it and its callers (no part holds it).
using System;
using System.Linq;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil.SqlHelper;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill);
        void DeleteCount(string time);
    }
}
