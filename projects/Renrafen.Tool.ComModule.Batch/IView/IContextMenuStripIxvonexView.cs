using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Ixvonex context menu, visible only within this assembly.
    /// </summary>
    internal interface IContextMenuStripIxvonexView : ToolBox.Common.IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        /// <summary>
        /// Each int in the list is a batch edit type whose menu item is shown.
        /// </summary>
        void InitializeItemsVisible(IList<int> batchEditTypeList);
    }
}
