// IEncryptAndDecryptDataDao: written from its implementer EncryptAndDecryptDataDao (its public members).
using DalreTro.Request;
using DalreTro.Response;
using Ixvonex.Api;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using System.Threading;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IEncryptAndDecryptDataDao
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist, bool isFilter);
        bool GetBatchDecryptData(IList<Bill_order> orderList, ref string erroMsg);
        ixvonexTradeLogisticsRecevierDecryptResponse RepeatCallInterface(ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId);
        string GetOrderCode(int shopId, string type, string text);
        List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId);
    }
}
