// Renrafen.Tool.ComModule.Export.ViewEntity.ExportFileInfo: what one export run is given (platform, file, picture folder, items), written from ExportPackageService.
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    public class ExportFileInfo
    {
        public SysEnum sysEnum;
        public string fileName;
        public string photoPath;
        public IList<int> itemIdList;
        public bool isTaobao5;
        public bool isExportWireless;
        /// <summary>
        /// 下载描述图片操作类型 0:保留原有外部链接 1:下载并替换为服务器链接
        /// </summary>
        public int PicOpeType;
    }
}
