// Renrafen.Tool.ComModule.Export.IService.ExportCompletedEventHandler: the export's completion event, written from ExportPackageService.
namespace Renrafen.Tool.ComModule.Export.IService
{
    /// <summary>
    /// 导出完成：成功条数、失败条数
    /// </summary>
    public delegate void ExportCompletedEventHandler(int successCount, int failureCount);
}
