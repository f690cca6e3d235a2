// Renrafen.Tool.ComModule.Export.IService.ExportPackageServiceUpload: the export form that the Upload module's export presenter calls for a batch edit (ids, file, picture folder, Taobao 5 format, batch edit, wireless description), written from its caller onto the existing id-list export.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Export.ViewEntity;

namespace Renrafen.Tool.ComModule.Export.IService
{
    public static class ExportPackageServiceUpload
    {
        /// <summary>
        /// 导出批量修改的商品（带手机详情与否）；批量修改的导出与其他导出写同一种文件
        /// </summary>
        public static void StartExport(this IExportPackageService service, SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, bool isBatchEdit, bool isExportWireless)
        {
            service.StartExport(sysEnum, itemIdList, fileName, photoPath, isTaobao5, isExportWireless);
        }
    }
}
