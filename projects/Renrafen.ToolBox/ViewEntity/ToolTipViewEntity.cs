namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 起始页的提示：提示文字、级别，点击时按 ToolCode 和 Parms 打开（如 ADDSHOP、EDITSHOP、ORDERSHOP）
    /// </summary>
    public class ToolTipViewEntity
    {
        /// <summary>
        /// 提示文字
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// 级别，越大越重要
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 点击时打开的功能编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 打开功能时带入的参数
        /// </summary>
        public string[] Parms { get; set; }
    }
}
