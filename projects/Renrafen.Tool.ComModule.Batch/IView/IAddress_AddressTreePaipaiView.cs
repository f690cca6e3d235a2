/*
 * Declares an address tree view contract that shares the address presenter type, is built from
 * separate parent and child Sys_sysAddress lists, and can be closed.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IAddress_AddressTreePaipaiView : IViewBase
    {
        IAddressPaipaiPresenter AddressPaipaiPresenter { get; set; }

        void InitView(IList<Sys_sysAddress> parentlist, IList<Sys_sysAddress> childlist);

        void CloseView();
    }
}
