/*
 * Declares a batch contract that loads view rows for item ids and saves a sell type code, its name
 * and a price rise across them.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface ISellTypeTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        void Save(IList<BatchItemViewEntity> list, string sellType, string sellTypeName, double priceRise);
    }
}
