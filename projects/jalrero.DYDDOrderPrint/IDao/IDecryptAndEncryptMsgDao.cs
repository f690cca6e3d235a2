// IDecryptAndEncryptMsgDao: the encryption dao that OrderListService takes (no part holds it); EncryptAndDecryptDataDao does that work.
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IDecryptAndEncryptMsgDao
    {
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
    }
}
