/*
 * Presenter contract for a batch shipping-fee edit screen, with one handler per action: dropdown
 * change, preview, reset, save and close. Preview and save are overloaded. The two-argument form
 * takes one price string, and the three-argument form takes an express name and a value.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// All handlers return void, so the implementation pushes results back to the screen. Values
    /// come in as strings, and conversion and range checks belong to the implementation.
    /// </summary>
    public interface IShipSlowPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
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
