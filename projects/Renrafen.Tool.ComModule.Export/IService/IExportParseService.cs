/*
 * Turns one ProductItem, together with a photo path, into an array of strings.
 */
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.IService
{
    public interface IExportParseService: ICommonServiceBase
    {
        string[] ConvertProductToDic(ProductItem item, string photoPath);
    }
}
