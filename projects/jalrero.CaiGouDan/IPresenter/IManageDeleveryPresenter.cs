// IManageDeleveryPresenter: the interface of this tool's ManageDeleveryPresenter (part 211, left out: its view is held by no part), with the members OrderListPresenter calls.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        void Start();
        void Dispose();
    }
}
