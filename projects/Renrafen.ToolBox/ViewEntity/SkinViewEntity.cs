namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 皮肤视图实体
    /// </summary>
    class SkinViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 皮肤名称
        /// </summary>
        public string SkinName { set; get; }
        /// <summary>
        /// 皮肤编码
        /// </summary>
        public string SkinCode { set; get; }
        /// <summary>
        /// 皮肤文件
        /// </summary>
        public string SkinFile { set; get; }
        /// <summary>
        /// 预览图
        /// </summary>
        public string SkinPreImg { set; get; }

    }
}
