// IDownloadBaseService: the interface of DownloadOfDYDDOrderDetailService, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.Threading;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void ReturnDistrOrderSearchListResponse( JALDATRO.Request.IOP.IopOrderListRequest request, out JALDATRO.Response.IOP.IopOrderListResponse response, int shopId);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
    }
}
