/*
 * Declares a batch contract that loads source view rows for a list of item ids and saves a
 * ValidDatePaipaiViewEntity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IValidDatePaipaiService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        void SaveChange(ValidDatePaipaiViewEntity viewEntity);
    }
}
