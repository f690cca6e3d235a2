/*
 * Declares a batch property contract that loads property rows and item names for a list of item
 * ids and saves a property view entity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPropertyPaipaiService : ICommonServiceBase
    {
        IList<Property_ListPaipaiViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        void OnSaveChange(PropertyPaipaiViewEntity viewEntity);
    }
}
