/*
 * Presenter contract for a batch shipping-fee edit screen. Each user action, from dropdown change
 * through preview, reset, save and close, maps to one handler. Preview and save each have two
 * overloads: one takes a single price string, the other an express name plus a value.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Every handler returns void, so results reach the screen through the implementation, not
    /// through return values. Amounts arrive as raw strings, which leaves parsing and validation to
    /// the implementing presenter.
    /// </summary>
    public interface IShipFastTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法

        /// <summary>
        /// 下拉选项改变的时候的处理
        /// </summary>
        void OnShipFastChange(string selectedValue);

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

        #endregion 方法
    }
}
