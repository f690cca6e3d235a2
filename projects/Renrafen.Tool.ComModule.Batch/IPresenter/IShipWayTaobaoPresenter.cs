/*
 * Presenter contract for batch-editing how items ship. A way change, preview, reset, save, close
 * and help each map to one handler. Preview takes the three fee strings and an int template id.
 * Save adds the way code, the template id and name as strings, and item weight and size.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Weight and size appear only on save, not on preview, so a preview cannot reflect them. Every
    /// handler returns void and leaves display of results to the implementing presenter.
    /// </summary>
    public interface IShipWayTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法

        /// <summary>
        /// 发货方式选择改变时
        /// </summary>
        void OnShipWayChange(string shipWayName);

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="shipSlow">平邮加价比例或数值</param>
        /// <param name="shipFast">快递加价比例或数值</param>
        /// <param name="shipEMS">EMS加价比例或数值</param>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string shipWayName, string shipSlow, string shipFast, string shipEMS, int shipTplId);

        /// <summary>
        /// 重置
        /// </summary>
        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 保存
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, string shipSlow, string shipFast, string shipEMS, string shipTplId, string shipTpl, string itemWeight, string itemSize);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnBtnCancelClick();

        /// <summary>
        /// 帮助
        /// </summary>
        void OnLinkBtnHelpClick();

        #endregion
    }
}
