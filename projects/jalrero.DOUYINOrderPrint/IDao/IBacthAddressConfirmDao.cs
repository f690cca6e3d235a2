// IBacthAddressConfirmDao: the dao interface of BacthAddressConfirmDao, written from it (no part holds it).
using System.Collections.Generic;
using System;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IBacthAddressConfirmDao
    {
        bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type);
        bill_RefundMsg GetMsgByOrderCode(string ordercode);
        bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms);
        IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms);
    }
}
