// IJDWaybillDao: the interface of the order query tool's JDWaybillDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode, int sysId);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill, int sysId);
        void DeleteCount(string time, int sysId);
    }
}
