/*
 * Declares a batch contract that checks a user-entered nums string, loads source rows and a
 * per-item count, and saves a NumsPaipaiViewEntity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface INumsPaipaiService : ICommonServiceBase
    {
        string CheckUserOpt(string nums);

        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        int GetSellProCount(int itemId);

        void SaveChange(NumsPaipaiViewEntity viewEntity);
    }
}
