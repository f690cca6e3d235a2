// IEncryptAndDecryptDataDao: the order decrypt Dao's interface, written from its implementer EncryptAndDecryptDataDao (100) with the members its caller EncryptAndDecryptDataService calls (no part holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IEncryptAndDecryptDataDao
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
    }
}
