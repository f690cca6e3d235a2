// IDownloadBaseService: the service interface of DownloadOfDYOrderDetailService, written from it (no part holds it).
using KdSdk.Tool;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void ReturnDistrOrderSearchListResponse (JALDATRO.Request.IOP.IopSellerOrderlistRequest request, out JALDATRO.Response.IOP.IopSellerOrderlistResponse response, int shopId);
        void ReturnOrderSearchListResponse (JALDATRO.Request.OrderSearchListRequest request, out JALDATRO.Response.OrderSearchListResponse response, int shopId);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
    }
}
