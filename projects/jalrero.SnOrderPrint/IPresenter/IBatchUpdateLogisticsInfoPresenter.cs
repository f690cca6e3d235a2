// IBatchUpdateLogisticsInfoPresenter: the presenter interface of BatchUpdateLogisticsInfoPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchUpdateLogisticsInfoPresenter
    {
        void Start(IList<Bill_order> orderList);
        void UpdateLogisticsInfo(IList<Bill_order> orderList);
        void Stop();
    }
}
