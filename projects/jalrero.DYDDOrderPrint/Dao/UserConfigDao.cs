/*
 * Reads and writes per-user configuration values addressed by a section group, section and key, by
 * handing each call unchanged to the shared ToolServer.ConfigData store; the class keeps no state
 * of its own, so both methods act on whatever that store holds.
 */
using System.Data.OleDb;

using System.Windows.Forms;
using Jalrero.OrderCommon.DeliveryTmp;

using RenrafenDataUtil;
using DevExpress.XtraEditors;

using System.Data.SqlClient;
using Jalrero.OrderCommon.LogisticsTmp;


using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Dao
{
	/// <summary>
	/// 用户配置信息操作类
	/// </summary>
	public class UserConfigDao : CommonBaseDao, IUserConfigDao, Renrafen.ToolBox.Common.IDaoBase
	{
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultConfigValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value is passed along rather than applied here, so what comes back for a
            // missing key is decided entirely by ConfigData.
            return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SetUserConfig(string sectionGroup, string section, string configKey,string configValue)
        {
           // No result is returned and no exception is caught here, so any error from ConfigData
           // reaches the caller.
           Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
