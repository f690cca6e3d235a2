// JDSuperZoneSetPresenter: the presenter of IJDSuperZoneSetPresenter (part 140), which no part holds, written from its caller (the MT tool's
// 系统设置 → 京东超区打印设置, OrderListPresenter.ShowJDSuperZoneSet): it opens the written JDSuperZoneSetView.
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class JDSuperZoneSetPresenter : IJDSuperZoneSetPresenter
    {
        public void Start()
        {
            using (JDSuperZoneSetView view = new JDSuperZoneSetView())
            {
                view.ShowDialog();
            }
        }
    }
}
