// Jalrero.OrderCommon.DeliveryTmp.Presenter.CustomMessageShowPresenter: the pop-up presenter that this module's register names, written from its interface and the order tools that call it.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Presenter
{
    /// <summary>
    /// 自定义消息提示：isShow 为 false 时不弹出；同一时间只有一个提示窗口
    /// </summary>
    public class CustomMessageShowPresenter : ICustomMessageShowPresenter, IPresenterBase
    {
        private CustomMessageShowView _view;

        public void StarCustomMessageShowView(int customType, bool isShow, Dictionary<int, string> dicContent,
                                              int stickTime, Color notifyColor, Color contenColor)
        {
            Show(isShow, dicContent.OrderBy(p => p.Key).Select(p => p.Value), null, stickTime, notifyColor, contenColor);
        }

        public void StarCustomMessageShowView(int customType, bool isSHow, Dictionary<int, IList<string>> dicContent,
                                              int stickTime, Color notifyColor, Color contentColor)
        {
            Show(isSHow, dicContent.OrderBy(p => p.Key).SelectMany(p => p.Value), null, stickTime, notifyColor, contentColor);
        }

        public void StarCustomMessageShowView(int customType, bool isShow, string contentMsg, string url,
                                              int stickTime, Color notifyColor, Color contentColor)
        {
            Show(isShow, new[] { contentMsg }, url, stickTime, notifyColor, contentColor);
        }

        public void Stop()
        {
            if (_view != null)
            {
                _view.Stop();
                _view = null;
            }
        }

        private void Show(bool isShow, IEnumerable<string> lines, string url, int stickTime, Color notifyColor, Color contentColor)
        {
            Stop();
            if (!isShow)
            {
                return;
            }
            _view = new CustomMessageShowView();
            _view.ShowMessage(lines.ToList(), url, stickTime, notifyColor, contentColor);
        }
    }
}
