// IUserConfigDao: the interface of UserConfigDao, written from its implementer (its public members).
using System.Data.OleDb;
using System.Windows.Forms;
using Jalrero.OrderCommon.DeliveryTmp;
using RenrafenDataUtil;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using Jalrero.OrderCommon.LogisticsTmp;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey,string configValue);
    }
}
