namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 商品提问
    /// </summary>
    class ProductAskViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        #region 属性

        /// <summary>
        /// 用户昵称
        /// </summary>
        public string UserName { set; get; }
        /// <summary>
        /// 商品标题
        /// </summary>
        public string Title { set; get; }
        /// <summary>
        /// 提问内容
        /// </summary>
        public string Content { set; get; }
        /// <summary>
        /// 回答内容
        /// </summary>
        public string ReContent { set; get; }
        /// <summary>
        /// 提问时间
        /// </summary>
        public string CrtDate { set; get; }
        #endregion
    }
}
