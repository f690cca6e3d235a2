// AddDzmdInfoPresenter (系统设置 → 顺丰月结账号设置): no part of this tool holds it; written after the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/AddDzmdInfoPresenter.cs),
// with the member its caller uses, on the LogisticsTmp module's AddDzmdInfoView (the SF monthly account and card number), which this tool ships.
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.YZOrderPrint.IPresenter;

namespace jalrero.YZOrderPrint.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        private AddDzmdInfoView _addDzmdInfoView;

        public AddDzmdInfoView View
        {
            get { return _addDzmdInfoView ?? (_addDzmdInfoView = new AddDzmdInfoView()); }
        }

        public void Start()
        {
            View.ShowDialog();
        }
    }
}
