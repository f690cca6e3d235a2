/*
 * Declares an assembly-internal JingDong context-menu contract that holds only its context-menu
 * presenter reference.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    internal interface IContextMenuStripJingDongView : ToolBox.Common.IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

    }
}
