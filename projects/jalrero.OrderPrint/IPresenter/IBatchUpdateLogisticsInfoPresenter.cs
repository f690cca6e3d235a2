// IBatchUpdateLogisticsInfoPresenter: the presenter interface of BatchUpdateLogisticsInfoPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IBatchUpdateLogisticsInfoPresenter
    {
        void Start(IList<Bill_order> orderList);
        void UpdateLogisticsInfo(IList<Bill_order> orderList);
        void Stop();
    }
}
