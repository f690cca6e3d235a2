using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OPLBTypeView : DevExpress.XtraEditors.XtraForm
    {   
    }
}
