// IUploadExtraLogisticsPresnter: the interface of UploadExtraLogisticsPresnter, written from it and its callers (no part holds it).
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IView;
using jalrero.PDDOrderPrint.View;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IUploadExtraLogisticsPresnter
    {
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        UploadExtraLogisticsView Extraview { get; }
        void Start(IList<DbEntity.Bill_order> orderlist);
        void SendItem(IList<BillExtraTrackList> TrackList);
        void UploadItemResponse(object obj);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<BillExtraTrackList> listSendState);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string ordercode);
    }
}
