/*
 * Declares the assembly-internal Taobao context-menu contract. It has a presenter slot, sets item
 * visibility from batch edit type ids, has six initializers taking Sys_sysEnumItem lists, and has
 * a bool switch, showTmallProperty, to show or hide one item.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    internal interface IContextMenuStripTaobaoView : ToolBox.Common.IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        void InitializeItemsVisible(IList<int> batchEditTypeList);
        void InitializeFP(IList<Sys_sysEnumItem> enumItemList);
        void InitializeCustomMade(IList<Sys_sysEnumItem> enumItemList);
        void InitializeBX(IList<Sys_sysEnumItem> enumItemList);
        void InitializeTJ(IList<Sys_sysEnumItem> enumItemList);
        void InitializeReturn(IList<Sys_sysEnumItem> enumItemList);
        void InitializeDiscount(IList<Sys_sysEnumItem> enumItemList);
        void showTmallProperty(bool isshow);
    }
}
