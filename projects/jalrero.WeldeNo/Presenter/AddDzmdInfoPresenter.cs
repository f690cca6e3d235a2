// AddDzmdInfoPresenter: no part of this tool holds it; the Pinduoduo tool's (projects/jalrero.PDDOrderPrint/Presenter/AddDzmdInfoPresenter.cs, as the JD
// tool's written copy has it) in this tool's namespace, opening the order module's AddDzmdInfoView: the list's 顺丰月结账号设置 (ShowSFSet).
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// Presenter for the e-waybill setup dialog; its view is created on first use and kept for reuse.
    /// </summary>
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        private AddDzmdInfoView _addDzmdInfoView;

        public AddDzmdInfoView View
        {
            get
            {
                if (_addDzmdInfoView == null)
                    _addDzmdInfoView = new AddDzmdInfoView();
                return _addDzmdInfoView;
            }
        }

        /// <summary>
        /// 新增打印项
        /// </summary>
        public void Start()
        {
            View.ShowDialog();
        }
    }
}
