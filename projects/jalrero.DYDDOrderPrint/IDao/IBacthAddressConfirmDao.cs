// IBacthAddressConfirmDao: the dao interface of BacthAddressConfirmDao, written from it (no part holds it).
using System.Collections.Generic;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBacthAddressConfirmDao
    {
        bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type);
        bill_RefundMsg GetMsgByOrderCode(string ordercode);
        bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms);
        IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms);
    }
}
