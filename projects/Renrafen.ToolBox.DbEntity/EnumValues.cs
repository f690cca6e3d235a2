namespace Renrafen.ToolBox.DbEntity.Enum
{
    /// <summary>
    /// 网店所属系统（Sys_shop.Sysid）
    /// </summary>
    public enum SysTypeEnum
    {
        /// <summary>淘宝（天猫同为 1，以 Istmall 区分）</summary>
        Taobao = 1,

        /// <summary>淘宝会员卡：首次提交的文件中没有单独的系统ID，按淘宝网店处理</summary>
        TaobaoVipCard = Taobao
    }

    /// <summary>
    /// 是否天猫（Sys_shop.Istmall）
    /// </summary>
    public enum IstmallEnum
    {
        /// <summary>集市店</summary>
        IsNotTmall = 0,

        /// <summary>天猫</summary>
        IsTmall = 1
    }

    /// <summary>
    /// 是否已上传（Isupload）：从网店下载的数据为已上传
    /// </summary>
    public enum IsuploadEnum
    {
        NO = 0,
        YES = 1
    }

    /// <summary>
    /// 网店分类的级别（Sortlevels）
    /// </summary>
    public enum SortLevelsEnum
    {
        /// <summary>一级分类</summary>
        Top = 1,

        /// <summary>二级分类</summary>
        Second = 2
    }

    /// <summary>
    /// 同步状态（Synchstate）：从网店下载的数据为已同步
    /// </summary>
    public enum SynchstateEnum
    {
        Synchronized = 1
    }

    /// <summary>
    /// 图片空间类型（Sys_pictureCategory.Photospacetype）：各平台的下载都写平台的系统ID（拍拍 2、阿里巴巴 7、京东 9）
    /// </summary>
    public enum PictureTypeEnum
    {
        /// <summary>淘宝图片空间</summary>
        Img = 1
    }

    /// <summary>
    /// 网店订购状态（Sys_shop.OrderState）
    /// </summary>
    public enum Renrafen_OrderState
    {
        /// <summary>尚未订购或已过期</summary>
        NotOrder = 0,

        /// <summary>订购了</summary>
        YesOrder = 1,

        /// <summary>三天内到期</summary>
        WillExpired = 2
    }

    /// <summary>
    /// 订购版本级别（Sys_shop.OrderVerNum）：基础版 1、标准版 2、高级版 3，试用版低于这些
    /// </summary>
    public enum Renrafen_OrderVersion
    {
        Trial = 0
    }
}
