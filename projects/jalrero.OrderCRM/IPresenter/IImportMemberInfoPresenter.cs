// IImportMemberInfoPresenter: the interface of the SMS marketing tool's ImportMemberInfoPresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface IImportMemberInfoPresenter
    {
        IList<string> MobileList { get; set; }
        System.Windows.Forms.DialogResult Start(int importType);
        void UpdateMemberInfo(Dictionary<string, Bill_order> billOrderDic);
        void Dispose();
    }
}
