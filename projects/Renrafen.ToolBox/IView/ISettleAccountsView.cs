/*
 * Declares the settlement view, which is initialized from a URL string.
 */
using System;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView
{
    interface ISettleAccountsView : IViewBase
    {
        void InitSettleAccountsView(String url);
    }
}
