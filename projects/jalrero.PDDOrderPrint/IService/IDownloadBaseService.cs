// IDownloadBaseService: the interface of DownloadOfPDDOrderDetailService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using System.Threading;
using System.Collections;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Data;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        IList<OBLALIA.Response.DataDecrypt> DecryptBatch(IList<OBLALIA.Request.DecryptData> dataList, int shopid, out bool isError);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        void Stop();
        void UploadOrderEvent(IList<string> orderList, int shopId, string url);
    }
}
