// IDecryptAndEncryptMsgDao: the dao interface of this tool's DecryptAndEncryptMsgDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Tool;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using ELVIVEL.Request;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.PelvaRix.IDao
{
    public interface IDecryptAndEncryptMsgDao
    {
        bool GetOneOrderDecryptMsg(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderList);
        bool GetBatchDecryptData(string poiID, IList<Bill_order> orderList, string type, ref string errorMsg);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
    }
}
