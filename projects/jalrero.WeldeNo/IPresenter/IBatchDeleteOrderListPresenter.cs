// IBatchDeleteOrderListPresenter: the interface of a dialog presenter that OrderListPresenter opens; no part of this tool holds it or an implementer, written from OrderListPresenter's calls.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start();
    }
}
