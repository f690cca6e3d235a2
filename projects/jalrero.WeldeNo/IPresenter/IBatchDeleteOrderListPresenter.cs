// IBatchDeleteOrderListPresenter: the interface of a dialog presenter that OrderListPresenter opens; no part of this tool holds it or an implementer, written from OrderListPresenter's calls and those of its dialog BatchDeleteOrderListView.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start();
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
    }
}
