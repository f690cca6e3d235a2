/*
 * Declares showing a tooltip message at a point, and closing it.
 */
using System.Drawing;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IPresenter
{
    public interface ITooltipTextPresenter : IPresenterBase
    {
        void SetViewShow(Point poit, string message);
        void CloseView();
    }
}
