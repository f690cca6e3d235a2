namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    /// <summary>
    /// Kinds of input control a field value can be edited with.
    /// </summary>
    public enum EnumValueType
    {
        Select,
        Checkbox,
        Input
    }

    /// <summary>
    /// Target marketplaces. The numeric values are explicit and not contiguous, so keep them when
    /// stored or compared as integers.
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// 无平台.
        /// </summary>
        none = 0,
        /// <summary>
        /// 淘宝.
        /// </summary>
        Taobao = 1,
        /// <summary>
        /// 拍拍.
        /// </summary>
        Paipai = 2,
        /// <summary>
        /// 阿里巴巴.
        /// </summary>
        Ixvonex = 7
    }
}
