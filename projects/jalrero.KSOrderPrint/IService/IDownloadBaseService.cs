// IDownloadBaseService: the service interface of DownloadOfDYOrderDetailService, written from it and its callers (no part holds it).
using KSSDK.Common;
using KSSDK.Request;
using KSSDK.Response;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        IList<IList<T>> SplitList<T>(IList<T> list, int num);
        void Stop();
        DownloadMessage StartThreadSave(OrderConditionEntity orderConditionEntity, int shopid);
        void StartIncrementThread(DownloadMessage message, int type, Dictionary<DateTime, DateTime> dic, int shopid, bool IsCover);
        void StartIncrementThread(object obj);
        void SaveIncrementOrderDetail(DownloadMessage message, KSSDK.Request.OpenOrderCursorListRequest request, int shopId, bool isCover);
        void ReturnOrderListResponse(KSSDK.Request.OpenOrderCursorListRequest request, out KSSDK.Response.OpenOrderCursorListResponse response, int shopId);
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        DownloadMessage message { get; set; }
        DateTime S { get; set; }
        DateTime E { get; set; }
        int type { get; set; }
        int Shopid { get; set; }
        bool isConver { get; set; }
        string ToolCode { get; set; }
    }
}
