using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 京东宝贝描述批量编辑Presenter接口
    /// </summary>
    public interface IDescJingDongPresenter : IBatchItemPresenter
    {
        #region 界面事件处理
        /// <summary>
        /// 处理单选按钮的选中事件
        /// </summary>
        /// <param name="rbValue">选中项的Tag值</param>
        void OnRadioButtonChecked(string rbValue);

        /// <summary>
        /// 点击预览按钮(查找替换功能用)
        /// </summary>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全角半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="list">宝贝列表</param>
        /// <param name="ignoreBreakLine">忽略回车</param>
        /// <param name="fragment">被替换内容</param>
        /// <param name="replace">替换内容</param>
        void OnBtnPreviewClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD,
            bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        /// <summary>
        /// 点击预览按钮(去除头部和脚部公用)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全角半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车</param>
        /// <param name="rbValue">选中项的Tag值</param>
        /// <param name="fragment">被替换内容</param>
        void OnBtnPreviewClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank,
            bool ignoreBreakLine, string rbValue, string fragment);

        /// <summary>
        /// 点击预览按钮(增加头部和脚部)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="headText">头部文字</param>
        /// <param name="footText">脚部文字</param>
        void OnBtnPreviewClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);

        /// <summary>
        /// 点击预览按钮(替换整个描述功能用)
        /// </summary>
        /// <param name="newDescription">新的宝贝描述</param>
        /// <param name="list">宝贝列表</param>
        void OnBtnPreviewClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        /// <summary>
        /// 点击返还按钮(查找替换功能用)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        void OnBtnResetClickForFindReplace(IList<DescriptionViewEntity> list);

        /// <summary>
        /// 点击返还按钮(去除头部和脚部公用)
        /// </summary>
        void OnBtnResetClickForCutHeadFood();

        /// <summary>
        /// 点击返还按钮(增加头部和脚部)
        /// </summary>
        void OnBtnResetClickForAddHeadFood();

        /// <summary>
        /// 点击返还按钮(替换整个描述功能用)
        /// </summary>
        void OnBtnResetClickForNewDescription();

        /// <summary>
        /// 点击保存按钮(查找替换)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全角半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车</param>
        /// <param name="fragment">被替换内容</param>
        /// <param name="replace">替换内容</param>
        void OnBtnSaveClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank,
            bool ignoreBreakLine, string fragment, string replace);

        /// <summary>
        /// 点击保存按钮(去除头部和脚部)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全角半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车</param>
        /// <param name="rbValue">选中项的Tag值</param>
        /// <param name="text">被替换内容</param>
        void OnBtnSaveClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank,
            bool ignoreBreakLine, string rbValue, string text);

        /// <summary>
        /// 点击保存按钮(增加头部和脚部)
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="headText">头部文字</param>
        /// <param name="footText">脚部文字</param>
        void OnBtnSaveClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);

        /// <summary>
        /// 点击保存按钮(替换整个描述功能用)
        /// </summary>
        /// <param name="newDescription">新的宝贝描述</param>
        /// <param name="list">宝贝列表</param>
        void OnBtnSaveClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        /// <summary>
        /// 点击清空描述按钮
        /// </summary>
        void OnBtnCancelClick();

        /// <summary>
        /// 点击查看不同之处按钮
        /// </summary>
        /// <param name="list">宝贝列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全角半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车</param>
        /// <param name="fragment">被替换内容</param>
        /// <param name="replace">替换内容</param>
        void OnBtnShowMatchResultClick(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank,
            bool ignoreBreakLine, string fragment, string replace);

        /// <summary>
        /// 点击编辑宝贝头部按钮
        /// </summary>
        /// <param name="headText">被编辑的宝贝头部值</param>
        void OnBtnEditHeadClick(string headText);

        /// <summary>
        /// 点击编辑宝贝脚部按钮
        /// </summary>
        /// <param name="footText">被编辑的宝贝脚部值</param>
        void OnBtnEditFootClick(string footText);

        /// <summary>
        /// 点击确定按钮(编辑宝贝头部和脚部模板)
        /// </summary>
        /// <param name="key">被编辑对象标识号</param>
        /// <param name="text">被编辑对象的值</param>
        void OnBtnOKClickForEditForAddView(string key, string text);

        /// <summary>
        /// 点击取消按钮(编辑宝贝头部和脚部模板)
        /// </summary>
        void OnBtnCancelClickForEditForAddView();

        /// <summary>
        /// 选中宝贝列表变更
        /// </summary>
        /// <param name="selectedViewEntity">当前选中项的宝贝对象</param>
        void OnItemSelectedChanged(DescriptionViewEntity selectedViewEntity);

        /// <summary>
        /// 点击宝贝描述预览窗口的关闭按钮
        /// </summary>
        void OnBtnCloseClickForPreviewView();
        #endregion
    }
}
