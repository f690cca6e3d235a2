// IEncryptAndDecryptDataService: the order decrypt service's interface, written from its implementer EncryptAndDecryptDataService (123) (no part holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IEncryptAndDecryptDataService
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
    }
}
