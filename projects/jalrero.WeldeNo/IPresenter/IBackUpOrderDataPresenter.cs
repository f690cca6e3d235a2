// IBackUpOrderDataPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        void Start();
        string BackUpOrderData();
        void Dispose();
    }
}
