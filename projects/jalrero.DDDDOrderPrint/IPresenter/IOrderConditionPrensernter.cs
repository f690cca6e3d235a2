// IOrderConditionPrensernter: the presenter interface of OrderConditionPrensernter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        OrderConditionView View { get; set; }
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }
}
