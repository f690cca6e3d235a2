// DetailPane: the order lists' detail pane (written; no part holds it). The order tools' list views pin their detail pane, the lower
// panel of splitContainerForAll, in its Paint handler at 250 px (SplitterDistance = Height - 250), its height at the designed font
// (AutoScaleDimensions 6x12); AutoScaleMode.Font lays its contents out larger for a larger font (7x14 under Mono with the fonts
// build.sh installs: 保存 at 261 of the pane instead of 224), so that its buttons lay below the tool's page.
using System;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// 订单列表的订单详情区（分割容器的下半部分）
    /// </summary>
    public static class DetailPane
    {
        /// <summary>
        /// 每次绘制时订单详情区固定为其内容（至最下面的控件，其下留设计时的4像素）的高度，取代视图按设计字体固定为250像素的绘制处理；
        /// 容器放不下时不动分隔条
        /// Pins the pane on every paint at its contents' height (down to the lowest of them, with the designed 4 px below it), in
        /// place of the view's handler that pins it at 250 px; a splitter too short for that is left as it is.
        /// </summary>
        public static void Pin(SplitContainer split, PaintEventHandler designedPin, Control lowest)
        {
            split.Paint -= designedPin;
            split.Paint += delegate
            {
                // a pixel either way is let be: Mono's layout keeps the splitter as a ratio of the height and puts it back rounded
                // down, which set again on every paint would paint for ever
                int distance = split.Height - split.SplitterWidth - lowest.Bottom - 4;
                if (distance >= split.Panel1MinSize && Math.Abs(distance - split.SplitterDistance) > 1)
                {
                    split.SplitterDistance = distance;
                }
            };
        }
    }
}
