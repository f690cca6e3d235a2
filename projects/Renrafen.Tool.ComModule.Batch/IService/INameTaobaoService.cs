/*
 * Service contract for batch-editing item names through the load, check, preview and save flow.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Unlike the other name services, it takes NameTaobaoViewEntity instead of NameViewEntity.
    /// CheckUserOpt returns a message string for invalid input. Preview returns the rows and error
    /// text as out values. Save returns the failed rows.
    /// </summary>
    public interface INameTaobaoService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取显示的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 准备插入修改记录之前判断用户输入的操作是否合法
        /// </summary>
        string CheckUserOpt(NameTaobaoViewEntity viewEntity);

        /// <summary>
        /// 获取预览结果
        /// </summary>
        void GetPreviewResult(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList,
                              out string errorInfo);

        /// <summary>
        /// 保存名称
        /// </summary>
        void SaveChange(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);

        #endregion 方法
    }
}
