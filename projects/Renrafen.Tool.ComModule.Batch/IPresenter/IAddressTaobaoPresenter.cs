using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Batch address editor for Taobao items, with the same members as the Paipai version. A region
    /// tree supplies the province and city, then preview and save apply the address text to the
    /// listed items and reset restores them. SaveEnd is inherited from IBatchItemPresenter and is
    /// raised when a save finishes.
    /// </summary>
    public interface IAddressTaobaoPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 点击地方选择按钮（打开地区树view）
        /// </summary>
        void OnBtnChooseClick();

        /// <summary>
        /// 点击确定键（地区树view）
        /// </summary>
        /// <param name="provinceAddress">省份地址</param>
        /// <param name="cityAddress">城市地址</param>
        void OnBtnOKClickForAddressTreeView(Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress);

        /// <summary>
        /// 点击关闭键（地区树view）
        /// </summary>
        void OnBtnCloseClickForAddressTreeView();

        /// <summary>
        /// 点击预览按钮
        /// </summary>
        /// <param name="list">商品对象集合</param>
        /// <param name="address">编辑对象地址</param>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string address);

        /// <summary>
        /// 点击恢复按钮
        /// </summary>
        /// <param name="list">淘宝宝贝对象集合</param>
        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 点击保存按钮
        /// </summary>
        /// <param name="list">商品对象集合</param>
        /// <param name="address">编辑对象地址</param>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string address);

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        void OnBtnCancelClick();
    }
}
