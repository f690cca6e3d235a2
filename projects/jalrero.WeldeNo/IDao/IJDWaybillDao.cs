// IJDWaybillDao: the interface of JDWaybillDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IJDWaybillDao
    {
        Bill_JDWaybill GetWaybillCode(string orderCode, int sysId);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill, int sysId);
        void DeleteCount(string time, int sysId);
    }
}
