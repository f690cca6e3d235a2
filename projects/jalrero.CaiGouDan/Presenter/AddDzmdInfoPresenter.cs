// AddDzmdInfoPresenter: no part of this tool holds it; the Taobao tool's (projects/jalrero.OrderPrint/Presenter/AddDzmdInfoPresenter.cs) with the member
// this tool's callers use (Start: 顺丰月结账号设置, and the SF cainiao slips before their first number), opening the order module's AddDzmdInfoView
// as the other order tools' copies do (projects/jalrero.WeldeNo).
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.CaiGouDan.IPresenter;

namespace jalrero.CaiGouDan.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        public void Start()
        {
            using (AddDzmdInfoView view = new AddDzmdInfoView())
            {
                view.ShowDialog();
            }
        }
    }
}
