// IBatchEditSellerNoteService: the service interface of BatchEditSellerNoteService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Open.Paipai.Request;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int,string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
        bool UploadRemark(Bill_order billOrder);
    }
}
