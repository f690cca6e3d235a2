// Renrafen.Tool.ComModule.Import.IService: the import's progress and completion events, written from ImportPackageService.
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.IService
{
    /// <summary>
    /// 导入进度
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 导入完成：成功条数、失败条数
    /// </summary>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);
}
