/*
 * Declares a presenter that returns the chosen shop sort ids for a shop, starting from a default
 * id list, and refreshes a shop's sorts.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISelectShopSortsPresenter : IPresenterBase
    {
        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);

        void OnOpenCannotFindSort();

        void OnRefreshSort(int shopId);
    }
}
