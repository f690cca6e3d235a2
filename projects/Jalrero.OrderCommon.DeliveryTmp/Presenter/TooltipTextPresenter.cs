/*
 * Shows a topmost tooltip form at a point and closes it. The form reference is static, so all
 * instances share it.
 */
using System.Drawing;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Presenter
{
    public class TooltipTextPresenter : ITooltipTextPresenter, IPresenterBase
    {
        private static TooltipTextView _view;

        #region ITooltipTextPresenter Members

        public void SetViewShow(Point poit, string message)
        {
            // Each call builds a new form and overwrites the static field, so CloseView reaches
            // only the latest one.
            _view = new TooltipTextView { Location = poit, TopMost = true };
            _view.SetViewMessage(message);
            _view.Show();
        }

        public void CloseView()
        {
            if (_view != null)
            {
                _view.Stop();
            }
        }

        #endregion
    }
}
