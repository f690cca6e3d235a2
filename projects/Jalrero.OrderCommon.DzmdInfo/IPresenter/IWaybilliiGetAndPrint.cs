/*
 * Holds the state and callbacks for a batch job that fetches waybill numbers for grouped orders
 * and then builds print data. Orders travel in string-keyed groups while numbers are fetched and
 * in int-keyed groups while printing. The job object itself is passed back into the progress
 * setters and every Executing/Executed delegate, which gives handlers its flags, counters,
 * template and error maps. Boolean switches select fetching, printing, preview, splitting and
 * sharing, and enum properties pick the waybill type, page, font, print tool and socket.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IWaybilliiGetAndPrint
    {
        /// <summary>
        /// Takes and returns string-keyed order groups, the same shape as DicPrintNoAndOrderList
        /// and the batch given to SetFormtWaybillProgressBar.
        /// </summary>
        Dictionary<string, List<Bill_orders>> GetWaybillNumber(Dictionary<string, List<Bill_orders>> keyValuePairs);

        string GetGuid();

        IProgressBarView PrintProgressBarView { get; set; }
        string Setprinter();
        bool CallbackOnMessage(string message);
        /// <summary>
        /// These groups are keyed by int, not string, and the same shape goes to
        /// SetFormtPrintProgressBar and the OnPrintData delegates.
        /// </summary>
        string AppendPrintData(IDictionary<int, List<Bill_orders>> keyValuePairs);
        string GetPrintzdyValue(List<Bill_orders> orders);
        void SetFormTips(string tips);
        void SetFormtWaybillProgressBar(IWaybilliiGetAndPrint waybilliiGetAndPrint, int SuccessCount, IDictionary<string, System.Collections.Generic.List<Bill_orders>> billOrders, int BatchNumber, int index);
        /// <summary>
        /// Print-stage counterpart of SetFormtWaybillProgressBar: an IsSuccess flag replaces the
        /// running success count, and the batch is int-keyed.
        /// </summary>
        void SetFormtPrintProgressBar(IWaybilliiGetAndPrint waybilliiGetAndPrint, bool IsSuccess, IDictionary<int, List<Bill_orders>> billorders, int BatchNumber, int index);

        bool IsRun { get; set; }
        bool IsWayByIIGet { get; set; }
        bool IsPrint { get; set; }
        bool IsOnlyGet { get; set; }
        bool IsPreview { get; set; }
        bool IsSplit { get; set; }
        bool isGetNew { get; set; }
        bool IsShare { get; set; }
        DZMDEnum DZMDEnum { get; set; }
        PageSize PageSize { get; set; }
        FontSize FontSize { get; set; }
        PrintToolEnum PrintToolEnum { get; set; }
        SocketEnum socketenum { get; set; }
        int waybillSuccesslCount { get; set; }
        int printSuccessCount { get; set; }
        int SysId { get; set; }
        int DocumentCount { get; set; }
        /// <summary>
        /// The only property here without a setter, so callers can read it but never assign it.
        /// </summary>
        int OrderTotalCount { get; }
        int BatchWaybyiiget { get; set; }
        int TopOffSet { get; set; }
        int LeftOffSet { get; set; }

        string CpCode { get; set; }
        string LogisticsServices { get; set; }
        string StdtemplatesUrl { get; set; }
        string CustomaresUrl { get; set; }
        string Printer { get; set; }

        object WaybyIIGetParameter { get; set; }
        object PrintDataParameter { get; set; }

        Dictionary<string, List<Bill_orders>> DicPrintNoAndOrderList { get; set; }
        Dictionary<string, string> OrderWabillErrors { get; set; }
        Dictionary<string, string> OrderpPrintErrors { get; set; }

        Dictionary<string, Bill_delivery> Consigner { get; set; }
        Dictionary<string, Recipient> Recipient { get; set; }

        Dictionary<int, DZMDWaybillDelivery> OrderRelationship { get; set; }
        Sys_shipTemplate Template { get; set; }
        /// <summary>
        /// Nested map with a string key, then an int key, then a string-to-int map; CaiNiaoPrintNew
        /// and StartPrintManager accept the same shape.
        /// </summary>
        Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic { get; set; }
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// The three Executing/Executed pairs cover the print-data, start and fetch stages. Each
    /// receives the job and its orders and returns bool, and only the print-data pair uses
    /// int-keyed groups.
    /// </summary>
    public delegate bool OnPrintDataExecuted(IWaybilliiGetAndPrint waybilliiGetAndPrint, IDictionary<int, List<Bill_orders>> billorders);

    public delegate bool OnPrintDataExecuting(IWaybilliiGetAndPrint waybilliiGetAndPrint, IDictionary<int, List<Bill_orders>> billorders);

    public delegate bool OnStartExecuted(IWaybilliiGetAndPrint waybilliiGetAndPrint, Dictionary<string, List<Bill_orders>> billorders);

    public delegate bool OnStartExecuting(IWaybilliiGetAndPrint waybilliiGetAndPrint, Dictionary<string, List<Bill_orders>> billorders);

    public delegate bool OnWaybilliiGetExecuted(IWaybilliiGetAndPrint waybilliiGetAndPrint, Dictionary<string, List<Bill_orders>> billorders);

    public delegate bool OnWaybilliiGetExecuting(IWaybilliiGetAndPrint waybilliiGetAndPrint, Dictionary<string, List<Bill_orders>> billorders);

    /// <summary>
    /// 通知进度函数
    /// </summary>
    /// <param name="totalValue"></param>
    /// <param name="currentValue"></param>
    /// <param name="currentProgressInfo"></param>
    public delegate void ProgressChanged(int totalValue, int currentValue, string currentProgressInfo);

    /// <summary>
    /// 通知进度函数
    /// </summary>
    /// <param name="msg"></param>
    public delegate void SetVewMessage(string msg);


    /// <summary>
    /// 通知窗体显示函数
    /// </summary>
    public delegate void ShowControl();

    /// <summary>
    /// 通知完成函数
    /// </summary>
    /// <param name="totalValue">总进度</param>
    /// <param name="waybillSuccesslCount">取号成功数量</param>
    /// <param name="printSuccessCount">打印成功数量</param>
    public delegate void SetCompleteMsg(int totalValue, int waybillSuccesslCount, int printSuccessCount);

    /// <summary>
    /// 打印流程结构体
    /// </summary>
    public struct PrintFlow
    {
        /// <summary>
        /// PrintFlow is a struct with public fields, so a copy passed by value takes field changes
        /// that never reach the caller.
        /// </summary>
        public int SysId;
        public PrintToolEnum toolEnum;
        public string PrintName;
    }
}
