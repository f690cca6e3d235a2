namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 设置视图实体
    /// </summary>
    class SetViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 退出程序
        /// </summary>
        public ExitAppViewEntity ExitApp { get; set; }
        /// <summary>
        ///  备单
        /// </summary>
        public BackDataViewEntity BackData { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public PicSetDataViewEntity PicSetData { get; set; }
        /// <summary>
        /// 自动登录
        /// </summary>
        public bool AutoLogin { get; set; }
        /// <summary>
        /// 铺商品设置
        /// </summary>
        public PqdSetViewEntity PqdSet { get; set; }
    }
}
