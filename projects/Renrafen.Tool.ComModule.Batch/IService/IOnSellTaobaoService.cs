/*
 * Declares a four-step batch contract: load source rows for item ids, check the user's settings,
 * preview the target rows, and save.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IOnSellTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        string CheckUserOpt(OnSellTaobaoViewEntity viewEntity);

        /// <summary>
        /// The previewed rows and any error text come back through the out parameters, not a return
        /// value.
        /// </summary>
        void GetPreviewResult(OnSellTaobaoViewEntity viewEntity,
          out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// Rows that could not be saved are handed back through the out list.
        /// </summary>
        void SaveChange(OnSellTaobaoViewEntity viewEntity,
                out IList<BatchItemViewEntity> failedBatchItemViewEntityList);
    }
}
