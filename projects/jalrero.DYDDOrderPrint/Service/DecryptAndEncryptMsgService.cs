// DecryptAndEncryptMsgService: the receiver decryption (收货人姓名、电话、地址) of DecryptAndEncryptMsgPresenter; no part holds it, written from the
// presenter's calls over this tool's EncryptAndDecryptDataDao, whose batch decrypt asks the platform (JALDATRO OrderBatchDecrypt) for each field.
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
{
    public class DecryptAndEncryptMsgService : IDecryptAndEncryptMsgService, IServiceBase
    {
        private readonly IEncryptAndDecryptDataDao _dao;

        public DecryptAndEncryptMsgService(IEncryptAndDecryptDataDao dao)
        {
            _dao = dao;
        }

        public bool GetOneOrderDecryptMsg(Bill_order order, ref string erroMsg)
        {
            return _dao.GetOneOrderDecrypt(order, ref erroMsg);
        }

        public IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderlist)
        {
            return _dao.GetOrderListDecryptData(orderlist);
        }
    }
}
