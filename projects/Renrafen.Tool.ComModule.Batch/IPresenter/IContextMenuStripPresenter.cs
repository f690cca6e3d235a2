using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 批量编辑弹出菜单接口
    /// </summary>
    internal interface IContextMenuStripPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 右键菜单
        /// </summary>
        ContextMenuStrip ContextMenuStripView { get; }

        /// <summary>
        /// 当前店铺（宝贝分类）
        /// </summary>
        Sys_shop shop { get; set; }

        /// <summary>
        /// 初始化菜单项
        /// </summary>
        /// <param name="batchEditTypeList">批量编辑类型列表</param>
        void OnInitializeItems(IList<int> batchEditTypeList);

        /// <summary>
        /// 挂载批量编辑点击事件
        /// </summary>
        event ClickBatchEditEventHandle ClickBatchEdit;

        /// <summary>
        /// 点击批量编辑
        /// </summary>
        /// <param name="viewEntity">批量编辑按钮的相关信息</param>
        void OnClickBatchEdit(BatchEditViewEntity viewEntity);
    }
}
