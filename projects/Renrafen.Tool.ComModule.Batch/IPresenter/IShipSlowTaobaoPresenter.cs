/*
 * Presenter contract for a batch shipping-fee edit screen. The dropdown, preview, reset, save and
 * close actions each call one handler here. Preview and save are overloaded and chosen by argument
 * count: a single price string, or an express name followed by a value.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Handlers return nothing, so any preview or save outcome must be shown by the implementing
    /// presenter. The list argument carries the rows the action applies to, and reset receives the
    /// same rows to restore.
    /// </summary>
    public interface IShipSlowTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法

        /// <summary>
        /// 下拉选项改变的时候的处理
        /// </summary>
        void OnShipSlowChange(string selectedValue);

        /// <summary>
        /// 预览按照加价比例，平邮的
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);

        /// <summary>
        /// 预览按照加价比例，EMS/顺丰的
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);

        /// <summary>
        /// 还原
        /// </summary>
        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 保存按照加价比例，平邮的
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);

        /// <summary>
        /// 保存按照加价比例，EMS/顺丰的
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnBtnCancelClick();

        #endregion
    }
}
