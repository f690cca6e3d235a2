// Renrafen.Tool.ComModule.UploadItemStep.Common.ToolOperate: what a tool that runs the upload wizard hands to ToolInfo.Intial; the steps call GoHomePage to go back to the tool's first page.
namespace Renrafen.Tool.ComModule.UploadItemStep.Common
{
    /// <summary>
    /// 工具操作类（由使用上传向导的工具实现）。
    /// </summary>
    public abstract class ToolOperate
    {
        /// <summary>
        /// 回到工具主页。
        /// </summary>
        public abstract void GoHomePage();
    }
}
