using System;
#if true
namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印情况
    /// </summary>
    [Serializable]
    public enum PrintStateEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        All=-1,
        HadPrinted=1,

        /// <summary>
        /// 等待打印。取消出库的也就是等待打印的状态
        /// </summary>
        WaitPrint=0,
        NoPrint = WaitPrint, Printed = HadPrinted // the names the order list's print filter reads
    }
}
#endif
