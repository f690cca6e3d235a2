// IBatchEditSellerNoteService: the interface of this tool's BatchEditSellerNoteService (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.Common;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        bool UploadRemark(Bill_order billOrder);
        event CheckProgressChanged CheckProgressChanged;
        event UpdateDataFinished UpdateFinished;
    }
}
