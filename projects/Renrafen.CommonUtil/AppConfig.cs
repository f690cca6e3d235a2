using System;
using System.IO;
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 程序配置：读取程序目录下随程序发布的 AppConfig.xml
    /// （&lt;configuration&gt;&lt;分组&gt;&lt;节&gt;&lt;add key="" value=""/&gt;）
    /// </summary>
    public static partial class AppConfig
    {
        /// <summary>
        /// 配置文件名
        /// </summary>
        public const string ConfigFileName = "AppConfig.xml";

        private static string _configFile;

        /// <summary>
        /// 程序所在目录（以目录分隔符结尾）
        /// </summary>
        public static string CurrentDomainDirectory
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// 配置文件的完整路径，默认为程序目录下的 AppConfig.xml
        /// </summary>
        internal static string ConfigFile
        {
            get { return _configFile ?? Path.Combine(CurrentDomainDirectory, ConfigFileName); }
            set { _configFile = value; }
        }

        private static string _sqlServerCeConn;

        /// <summary>
        /// 主数据库类型：配置 AppConfig/Basic/DbType，未配置时为 Sqlite
        /// </summary>
        public static DbTypeEnum DbType
        {
            get
            {
                DbTypeEnum type;
                string value = GetConfig("AppConfig", "Basic", "DbType");
                return Enum.TryParse(value, true, out type) ? type : DbTypeEnum.Sqlite;
            }
        }

        /// <summary>
        /// 主数据库文件（程序目录下 DB\toolboxdata.sdf）
        /// </summary>
        public static string SqlServerCeDataSource
        {
            get { return CurrentDomainDirectory + "DB\\toolboxdata.sdf"; }
        }

        /// <summary>
        /// 主数据库连接字符串；未设置时为 Data Source=主数据库文件
        /// </summary>
        public static string SqlServerCe_Conn
        {
            get { return string.IsNullOrEmpty(_sqlServerCeConn) ? "Data Source=" + SqlServerCeDataSource : _sqlServerCeConn; }
            set { _sqlServerCeConn = value; }
        }

        /// <summary>
        /// 默认连接字符串（未指定连接时使用），即主数据库连接
        /// </summary>
        public static string SqlServer_Conn
        {
            get { return SqlServerCe_Conn; }
        }

        /// <summary>
        /// 读取配置值；文件、分组、节或键不存在时返回空串
        /// </summary>
        /// <param name="sectionGroup">分组，如 AppConfig</param>
        /// <param name="section">节，如 Basic</param>
        /// <param name="configKey">键</param>
        public static string GetConfig(string sectionGroup, string section, string configKey)
        {
            try
            {
                string file = ConfigFile;
                if (!File.Exists(file))
                {
                    return string.Empty;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement root = doc.DocumentElement;
                XmlElement group = root == null ? null : root[sectionGroup];
                XmlElement sec = group == null ? null : group[section];
                if (sec == null)
                {
                    return string.Empty;
                }
                foreach (XmlNode node in sec.ChildNodes)
                {
                    XmlElement add = node as XmlElement;
                    if (add != null && add.Name == "add" && add.GetAttribute("key") == configKey)
                    {
                        return add.GetAttribute("value");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("读取配置失败：" + sectionGroup + "/" + section + "/" + configKey, ex);
            }
            return string.Empty;
        }
    }
}
