/*
 * Declares a batch contract that loads view rows for item ids and then saves one chosen string
 * value across those rows.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface INewOrOldTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        void Save(IList<BatchItemViewEntity> list, string newOrOld);
    }
}
