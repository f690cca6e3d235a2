/*
 * Declares a presenter that shows and stops a custom message view. Its three
 * StarCustomMessageShowView overloads share the type, show flag, stick time and two colors, and
 * differ only in content: an int-to-string map, an int-to-string-list map, or one message with a
 * url.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IPresenter
{
    public interface ICustomMessageShowPresenter : IPresenterBase
    {
        void StarCustomMessageShowView(int customType, bool isShow, Dictionary<int, string> dicContent,
                                       int stickTime, Color notifyColor, Color contenColor);
        void StarCustomMessageShowView(int customType, bool isSHow, Dictionary<int, IList<string>> dicContent,
                                       int stickTime, Color notifyColor, Color contentColor);
        void StarCustomMessageShowView(int customType, bool isShow, string contentMsg, string url,
                                       int stickTime, Color notifyColor, Color contentColor);
        void Stop();
    }
}
