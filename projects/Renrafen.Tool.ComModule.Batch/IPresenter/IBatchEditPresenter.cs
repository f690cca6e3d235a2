using Renrafen.Tool.ComModule.Batch.DelegateResource;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 批量编辑Presenter接口
    /// </summary>
    public interface IBatchEditPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 批量编辑按钮
        /// </summary>
        ToolStripDropDownButton BatchEditView { get; }
        /// <summary>
        /// 初始化View
        /// </summary>
        /// <param name="shop">当前商铺（宝贝分类）</param>
        /// <param name="batchEditTypeList">批量编辑类型列表</param>
        void InitializeView(Sys_shop shop, IList<int> batchEditTypeList);

        /// <summary>
        /// 初始化View
        /// </summary>
        /// <param name="sysId">当前表格标识号</param>
        /// <param name="batchEditTypeList">批量编辑类型列表</param>
        void InitializeView(int sysId, IList<int> batchEditTypeList);

        /// <summary>
        /// 点击
        /// </summary>
        void OnClick();

        /// <summary>
        /// 挂载获取已选择的宝贝Id集合的事件
        /// </summary>
        event GetSelectedItemIdListEventHandle GetSelectedItemIdList;

        /// <summary>
        /// 挂载保存结束事件
        /// </summary>
        event SaveEndEventHandle SaveEnd;

        /// <summary>
        /// 获取可视属性
        /// </summary>
        /// <returns>true:可视,false:不可视</returns>
        bool GetVisible();
    }
}
