/*
 * Declares a view that shows a BeanWithImg list in a dialog and returns an int for the chosen
 * entry.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    interface IShopSelectSysView:IViewBase
    {
        int ShowViewUseDialog(IList<BeanWithImg> sysList);
    }
}
