using Renrafen.Tool.ComModule.Batch.DelegateResource;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 宝贝编辑Presenter基接口
    /// </summary>
    public interface IBatchItemPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="itemIds">宝贝Id集合</param>
        /// <param name="editValue">编辑内容</param>
        void BatchItem(IList<int> itemIds, string editValue);

        /// <summary>
        /// 保存结束时触发
        /// </summary>
        event SaveEndEventHandle SaveEnd;
    }
}
