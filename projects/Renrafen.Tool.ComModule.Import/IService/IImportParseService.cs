// Renrafen.Tool.ComModule.Import.IService.IImportParseService: turns one data-package row into the tool's item tables, written from ImportPackageService.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.IService
{
    public interface IImportParseService
    {
        ProductItem ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> dic, string sourcePhotoFolder);
        Sp_ixvonexItem ConvertDicToAliItem(Dictionary<string, string> dic);
        void ConvertAndSavePhoto(Dictionary<string, string> dic, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> imgSaveNameCache);
        void NewConvertAndSavePhoto(Dictionary<string, string> dic, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> imgSaveNameCache);
        void ConvertAndSaveSort(int productId, Dictionary<string, string> dic, SysEnum sysEnum);
        void ConvertAndSaveProperty(SysEnum sysEnum, Dictionary<string, string> dic, int productId, string sourcePhotoFolder);
    }
}
