// IEncryptAndDecryptDataDao: the dao interface of EncryptAndDecryptDataDao, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using KSSDK.Request;
using KSSDK.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.DbEntity;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IEncryptAndDecryptDataDao
    {
        bool GetBatchDecryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        bool GetBatchDecryptDataList(IList<Bill_order> orderList, ref string errorMsg);
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
        bool DecryptData(List<DecryptBaseMetaInfo> decryptBaseMetaList, int shopId, ref IList<Bill_order> orderList, ref string errorMsg);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        string SearchIndex(int shopId, string text, string type);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg);
    }
}
