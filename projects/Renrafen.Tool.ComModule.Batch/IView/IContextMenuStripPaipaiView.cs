/*
 * Declares the assembly-internal Paipai context-menu contract. It has a presenter slot, sets item
 * visibility from a list of batch edit type ids, and has six initializers that each fill one menu
 * group from a Sys_sysEnumItem list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    internal interface IContextMenuStripPaipaiView : ToolBox.Common.IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        void InitializeItemsVisible(IList<int> batchEditTypeList);
        void InitializeFP(IList<Sys_sysEnumItem> enumItemList);
        void InitializeBX(IList<Sys_sysEnumItem> enumItemList);
        void InitializeTJ(IList<Sys_sysEnumItem> enumItemList);
        void InitializeAutoPub(IList<Sys_sysEnumItem> enumItemList);
        void InitializeReturn(IList<Sys_sysEnumItem> enumItemList);
        void InitializeXN(IList<Sys_sysEnumItem> enumItemList);
    }
}
