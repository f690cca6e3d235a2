// IEncryptAndDecryptDataService: the service interface of EncryptAndDecryptDataService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IEncryptAndDecryptDataService
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        string SearchIndex(int shopId, string text, string type);
    }
}
