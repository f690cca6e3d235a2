// LogisticsState and LogisticsUnusualState: the tracking states and abnormal-parcel states that BillOrderExpressSearchService compares the
// tracking answer's state with (as ints) and stores; no part holds them. Their numbers are those of this tool's LogisticsStateEnum and
// LogisticsUnusualStateEnum (part 157, the codes LogisticsStateGetter maps the trackers' states to): -1 无物流信息, 0 在途, 1 揽件 (no
// change since pick-up), 3 签收, 4 退签或异常签收, 5 派件, 6 退回; 0 正常件, 1 异常件, 4 退签或异常签收.
namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// 物流状态
    /// </summary>
    public static class LogisticsState
    {
        public const int NoMessage = (int)LogisticsStateEnum.无物流信息;
        public const int Transport = (int)LogisticsStateEnum.在途1;
        public const int NoChange = (int)LogisticsStateEnum.揽件;
        public const int Receipt = (int)LogisticsStateEnum.签收;
        public const int MistakenSigning = (int)LogisticsStateEnum.退签或异常签收;
        public const int Sending = (int)LogisticsStateEnum.派件;
        public const int SendingBack = (int)LogisticsStateEnum.退回;
    }

    /// <summary>
    /// 物流异常状态
    /// </summary>
    public static class LogisticsUnusualState
    {
        public const int Normal = (int)LogisticsUnusualStateEnum.正常件;
        public const int Unusual = (int)LogisticsUnusualStateEnum.异常件;
        public const int Signed = (int)LogisticsUnusualStateEnum.退签或异常签收;
    }
}
