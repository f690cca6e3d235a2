// IEncryptAndDecryptDataDao: the dao interface of EncryptAndDecryptDataDao, written from it (no part holds it).
using DevExpress.XtraEditors;
using JALDATRO.Request;
using JALDATRO.Response;
using JALDATRO;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.Tool;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IEncryptAndDecryptDataDao
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
        bool GetBatchDecryptData(IList<Bill_order> orderList, string type,ref string erroMsg);
        void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type);
        bool GetBatchSensitiveData(IList<Bill_order> orderList,string type,ref string errorMsg);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        string SearchIndex(int shopId, string text, string type);
    }
}
