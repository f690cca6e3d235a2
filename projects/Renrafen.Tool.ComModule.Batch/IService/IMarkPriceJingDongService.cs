/*
 * Service contract for batch-editing market price through the load, check, preview and save flow.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// It takes the same PriceJingDongViewEntity as the cost service. CheckUserOpt returns a
    /// message string for invalid input. Preview returns the rows plus error text through out
    /// parameters. Save returns the rows that failed through an out list.
    /// </summary>
    public interface IMarkPriceJingDongService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取显示的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 准备插入修改记录之前判断用户输入的操作是否合法
        /// </summary>
        string CheckUserOpt(PriceJingDongViewEntity viewEntity);

        /// <summary>
        /// 获取预览结果
        /// </summary>
        void GetPreviewResult(PriceJingDongViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList,
                              out string errorInfo);

        /// <summary>
        /// 保存市场价
        /// </summary>
        void SaveChange(PriceJingDongViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);

        #endregion 方法
    }
}
