// IOrdersPrintDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Suning part holds it or its implementation.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        void Delete();
    }
}
