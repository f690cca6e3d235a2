// The service interfaces and delegates of this tool, written from their implementers and callers in part 022 (no part of this tool holds them).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.CCJOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);

    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }

    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        IDownloadBaseService DownloadBaseService { get; set; }
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }

    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }

    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
