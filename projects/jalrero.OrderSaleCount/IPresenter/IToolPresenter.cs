// IToolPresenter: the interface of the order query tool's ToolPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
