/*
 * Declares a view contract that holds its presenter, shows itself with a message, and refreshes
 * its list from Sp_item records.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView {
    public interface IAuctionPointTaobaoView: IViewBase {
        IAuctionPointTaobaoPresenter Presenter { get; set; }
        void ShowView(string msg);
        void RefrshItemList(IList<Sp_item> listSpItem);
    }
}
