/*
 * Service contract for batch-editing one price field through the load, check, preview and save
 * flow.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// It uses its own row type, BatchItemViewJingDongEntity, in place of BatchItemViewEntity.
    /// CheckUserOpt returns a message string for invalid input. Save is the only save here that
    /// returns both the failed rows and error text as out values.
    /// </summary>
    public interface IJDPriceJingDongService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取显示的源集合
        /// </summary>
        IList<BatchItemViewJingDongEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 准备插入修改记录之前判断用户输入的操作是否合法
        /// </summary>
        string CheckUserOpt(JDPriceJingDongViewEntity viewEntity);

        /// <summary>
        /// 获取预览结果
        /// </summary>
        void GetPreviewResult(JDPriceJingDongViewEntity viewEntity, out IList<BatchItemViewJingDongEntity> targetViewEntityList,
                              out string errorInfo);

        /// <summary>
        /// 保存京东价
        /// </summary>
        void SaveChange(JDPriceJingDongViewEntity viewEntity, out IList<BatchItemViewJingDongEntity> failedBatchItemViewJingDongEntityList, out string errorInfo);

        #endregion 方法
    }
}
