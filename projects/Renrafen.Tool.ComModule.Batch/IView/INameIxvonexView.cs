/*
 * Declares setup and update from batch item lists, control enabling by change type, result text,
 * reset, a bool confirmation and closing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Title screen for Ixvonex items, run by the presenter set in NameIxvonexPresenter.
    /// </summary>
    public interface INameIxvonexView:ToolBox.Common.IViewBase
    {
        INameIxvonexPresenter NameIxvonexPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);
        /// <summary>
        /// This NameViewEntity enum is also used by the JingDong, Paipai and pack-list views, while
        /// the Taobao title view has its own enum.
        /// </summary>
        void ChangeControlsEnabled(NameViewEntity.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
