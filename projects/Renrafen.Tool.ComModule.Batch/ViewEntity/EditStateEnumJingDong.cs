namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 产品修改状态
    /// </summary>
    public enum EditStateEnumJingDong
    {
        /// <summary>
        /// 无修改
        /// </summary>
        None = 0,
        /// <summary>
        /// 修改成功
        /// </summary>
        Success = 1,
        /// <summary>
        /// 修改失败
        /// </summary>
        Fail = 2
    }
}
