// IBatchDeleteOrderDao: the interface of the order query tool's BatchDeleteOrderDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}
