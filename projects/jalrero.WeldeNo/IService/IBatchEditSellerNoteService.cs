// IBatchEditSellerNoteService: the interface of BatchEditSellerNoteService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.Common;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using jalrero.Tool;

namespace jalrero.WeldeNo.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        bool UploadRemark(Bill_order billOrder);
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
    }
}
