/*
 * Declares a service that writes content for an item id and offers two ClearATagMethods that each
 * take a string and return a string. HandleProgressChanged, declared here, is the progress event
 * type on IHandlePictureService.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public delegate void HandleProgressChanged(int curValue, string progressInfo);

    public interface IBatchRemoveService : ICommonServiceBase
    {
        void Update(int itemId, string content);

        string ClearATagMethods1(string itemcontentDesc);

        string ClearATagMethods2(string itemcontentDesc);
    }
}
