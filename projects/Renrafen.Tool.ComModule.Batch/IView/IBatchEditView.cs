/*
 * Declares the batch-edit screen contract. It holds a settable presenter reference and has members
 * to enable controls by a SysEnum value, toggle visibility, and fill a context-menu drop-down,
 * optionally for one shop.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IBatchEditView : ToolBox.Common.IViewBase
    {
        IBatchEditPresenter BatchEditPresenter { get; set; }

        void ChangeViewEnabled(SysEnum sysEnum);
        void ChangeViewVisible(bool visible);
        void LoadDropDown(System.Windows.Forms.ContextMenuStrip contextMenuStrip);
        void LoadDropDown(System.Windows.Forms.ContextMenuStrip contextMenuStrip, ToolBox.DbEntity.Sys_shop shop);

    }
}
