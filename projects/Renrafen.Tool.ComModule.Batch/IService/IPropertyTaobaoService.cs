/*
 * Declares a batch property contract that loads property rows and item names for a list of item
 * ids and saves a property view entity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPropertyTaobaoService : ICommonServiceBase
    {
        IList<Property_ListTaobaoViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        void OnSaveChange(PropertyTaobaoViewEntity viewEntity);
    }
}
