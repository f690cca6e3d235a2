// UserConfigDao: the user settings that UserConfigService reads and writes; no part of this tool holds it. They are the delivery-note module's
// (Jalrero.OrderCommon.DeliveryTmp's UserConfigDao, the shell's user configuration), which this tool's dao interface is joined to.
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class UserConfigDao : Jalrero.OrderCommon.DeliveryTmp.Dao.UserConfigDao, IUserConfigDao, IDaoBase
    {
    }
}
