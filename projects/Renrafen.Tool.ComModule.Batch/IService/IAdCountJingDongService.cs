/*
 * Service contract for a batch edit that follows the load, check, preview and save flow.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Rows are loaded by item id. CheckUserOpt returns a message string describing invalid input.
    /// Preview hands back both the target rows and error text through out parameters. Save reports
    /// the rows that failed through an out list instead of throwing or returning a value. All steps
    /// take a NameViewEntity.
    /// </summary>
    public interface IAdCountJingDongService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取显示的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 准备插入修改记录之前判断用户输入的操作是否合法
        /// </summary>
        string CheckUserOpt(NameViewEntity viewEntity);

        /// <summary>
        /// 获取预览结果
        /// </summary>
        void GetPreviewResult(NameViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList,
                              out string errorInfo);

        /// <summary>
        /// 保存
        /// </summary>
        void SaveChange(NameViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);

        #endregion 方法
    }
}
