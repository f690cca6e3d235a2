// IEncryptAndDecryptDataService: written from its implementer EncryptAndDecryptDataService (its public members).
using System.Collections.Generic;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.IService;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IEncryptAndDecryptDataService
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist,bool isFilter);
        string GetOrderCode(int shopId, string type, string text);
        List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId);
    }
}
