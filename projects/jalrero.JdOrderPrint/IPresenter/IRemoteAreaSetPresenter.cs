// IRemoteAreaSetPresenter: the presenter interface of RemoteAreaSetPresenter, written from its calls in OrderListPresenter (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IRemoteAreaSetPresenter
    {
        DialogResult Start();
        void Dispose();
        IList<Bill_remoteArea> GetRemoteAreaList();
        Bill_remoteArea GetSpecialAddress();
    }
}
