/*
 * Declares a four-step batch contract on a NameViewEntity: load source rows, check the user's
 * settings, preview the target rows, and save.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IServiceJingDongService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        string CheckUserOpt(NameViewEntity viewEntity);

        /// <summary>
        /// The previewed rows and any error text come back through the out parameters.
        /// </summary>
        void GetPreviewResult(NameViewEntity viewEntity,
          out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// Rows that could not be saved are handed back through the out list.
        /// </summary>
        void SaveChange(NameViewEntity viewEntity,
                out IList<BatchItemViewEntity> failedBatchItemViewEntityList);
    }
}
