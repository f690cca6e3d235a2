// OrdersPrintPresenter.Usings.cs: this tool's copy of a piece of the Kuaishou tool's OrdersPrintPresenter (part 222), for the Beibei tool (no part of this tool holds it).
using System;
using System.Windows.Forms;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;
using System.Collections.Generic;
using jalrero.BBOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BBOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity.Constant;

namespace jalrero.BBOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
    }
}
