// IBatchEditSellerNoteService: the interface of BatchEditSellerNoteService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;
using System;

namespace jalrero.CCJOrderPrint.IService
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
