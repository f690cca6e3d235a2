/*
 * Service contract for batch-editing item codes through the load, check, preview and save flow.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// CheckUserOpt returns a message string for invalid input. Unlike the name and price services,
    /// preview has no error-text out parameter and save reports no failed rows. Any save failure
    /// therefore cannot come back through this signature.
    /// </summary>
    public interface ICodePaipaiService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取显示的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 准备插入修改记录之前判断用户输入的操作是否合法
        /// </summary>
        string CheckUserOpt(CodePaipaiViewEntity viewEntity);

        /// <summary>
        /// 获取预览结果
        /// </summary>
        void GetPreviewResult(CodePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList);

        /// <summary>
        /// 保存编码
        /// </summary>
        void SaveChange(CodePaipaiViewEntity viewEntity);

        #endregion 方法
    }
}
