namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// Marketplace code for a batch. The values are not consecutive: Taobao is 1, Paipai 2, Ixvonex
    /// 7, JingDong 9 and Tmall 10. Do not assume the order or the count from the numbers, and keep
    /// each value unchanged.
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// No marketplace chosen.
        /// </summary>
        None = 0,
        Batch_Taobao = 1,

        Batch_Paipai = 2,
        Batch_Ixvonex = 7,
        Batch_JingDong = 9,
        Batch_Tmall = 10
    }
}
