// IEncryptAndDecryptDataPresenter: the presenter interface of EncryptAndDecryptDataPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using JALDATRO.Response;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IEncryptAndDecryptDataPresenter
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes);
    }
}
