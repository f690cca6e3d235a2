/*
 * Provides the shared plumbing that every DAO in the tool box inherits. It hands out a new
 * database Session on each access, caches domain and page-size settings read from AppConfig, and
 * turns row counts into page counts. It also copies DataRows into a fresh table with the same
 * schema. The system-config and user-config methods read values from Sys_sysConfig and
 * Sys_userConfig. GetUserConfig and SetUserConfig create the row on first use, so a later read
 * finds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Dao
{
    class BaseDao
    {
        protected Session Session
        {
            get
            {
                // Every read of this property builds a new Session. Code that reads it twice works
                // with two separate Session objects.
                return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            }
        }

        /// <summary>
        /// Each domain value is cached per DAO instance. An empty or missing config value is not
        /// cached and is read again on the next access.
        /// </summary>
        string _loginDomainName = null;
        protected string LoginDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(this._loginDomainName))
                {
                    this._loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
                }

                return this._loginDomainName;
            }
        }
        string _photoDomainName = null;
        protected string PhotoDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(this._photoDomainName))
                {
                    this._photoDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Photo");
                }

                return this._photoDomainName;
            }
        }
        string _upgradeDomainName = null;
        protected string UpgradeDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(this._upgradeDomainName))
                {
                    this._upgradeDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Upgrade");
                }

                return this._upgradeDomainName;
            }
        }
        string _userServiceDomainName = null;
        protected string UserServiceDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(this._userServiceDomainName))
                {
                    this._userServiceDomainName = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
                }

                return this._userServiceDomainName;
            }
        }
        string _webSite = null;
        protected string WebSiteDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(this._webSite))
                {
                    this._webSite = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
                }

                return this._webSite;
            }
        }

        int _pageSize = 0;
        protected int PageSize
        {
            get
            {
                // The size is resolved once and then cached. A missing, non-numeric or
                // non-positive setting falls back to 15.
                if (this._pageSize <= 0)
                {
                    this._pageSize = CommonUtil.DataConvert.ToInt(AppConfig.GetConfig("AppConfig", "Basic", "PageSize"));
                    if (this._pageSize <= 0)
                    {
                        _pageSize = 15;
                    }
                }
                return this._pageSize;
            }
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        protected int GetTotalPage(int totalCount)
        {
            int totalPage = 0;
            // Rounds up with integer arithmetic. With PageSize 15, 30 rows give 30/15 = 2 pages,
            // and 31 rows give 31/15 + 1 = 3. A count of 0 gives 0 pages.
            if (totalCount % this.PageSize == 0)
            {
                totalPage = totalCount / PageSize;
            }
            else
            {
                totalPage = totalCount / PageSize + 1;
            }
            return totalPage;
        }

        /// <summary>
        /// 获取工具产品信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            IList<Tool_productsInfo> prods = this.Session.GetEntityListByWhere<Tool_productsInfo>("code={0}", new object[1] { toolCode });
            // A missing or empty result gives null. When several rows share the code, the first
            // one returned is used.
            if (prods == null || prods.Count <= 0)
            {
                return null;
            }
            return prods[0];
        }

        /// <summary>
        /// 获取根据给与的参照Dt获取新的Dt
        /// </summary>
        /// <param name="oldDt"></param>
        /// <param name="oldRow"></param>
        /// <returns></returns>
        protected DataTable GetNewDt(DataTable oldDt, DataRow oldRow)
        {
            // Wraps a single row in an array so both overloads share one body; a null row yields a
            // table with no rows.
            DataRow[] rows = null;
            if (oldRow != null)
            {
                rows = new DataRow[1] { oldRow };
            }
            return this.GetNewDt(oldDt, rows);
        }
        /// <summary>
        /// 获取根据给与的参照Dt获取新的Dt
        /// </summary>
        /// <param name="oldDt"></param>
        /// <param name="oldRows"></param>
        /// <returns></returns>
        protected DataTable GetNewDt(DataTable oldDt, DataRow[] oldRows)
        {
            if (oldDt == null)
            {
                return new DataTable();
            }

            // Clone copies only the schema, so the new table starts empty with the same columns.
            DataTable newDt = oldDt.Clone();
            if (oldRows == null || oldRows.Length == 0)
            {
                return newDt;
            }

            for (int i = 0; i < oldRows.Length; i++)
            {
                DataRow temp = newDt.NewRow();
                // A row that belongs to another table cannot be added directly in ADO.NET, so a
                // new row is created here and its values are copied across through ItemArray.
                temp.ItemArray = oldRows[i].ItemArray;
                newDt.Rows.Add(temp);
            }

            return newDt;
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            object[] objs = new object[] { sectionGroup, section, configKey };
            string where = "sectionGroup={0} and sectionName={1} and configKey={2}";

            // The lookup matches on section group, section name and key together. If nothing
            // matches, the caller's default comes back.
            Sys_sysConfig sysConfig = this.Session.GetFristEntityByWhere<Sys_sysConfig>(where, objs);
            if (sysConfig == null)
            {
                return defaultValue;
            }
            return sysConfig.Configvalue;
        }

        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            Session session = this.Session;

            // The current user name is stored only on rows this method inserts. The lookup below
            // does not filter by it.
            string renrafenUserName = CurrentLoginUser.UserName;

            object[] objs = new object[] { sectionGroup, section, configKey };
            string where = "sectionGroup={0} and sectionName={1} and configKey={2}";

            // On the first read of a missing key, a row holding defaultValue is inserted, so later
            // reads return that stored value.
            Sys_userConfig userConfig = session.GetFristEntityByWhere<Sys_userConfig>(where, objs);
            if (userConfig == null)
            {
                userConfig = new Sys_userConfig();
                userConfig.Sectiongroup = sectionGroup;
                userConfig.Sectionname = section;
                userConfig.Configkey = configKey;
                userConfig.Configvalue = defaultValue;
                userConfig.Sszgusername = renrafenUserName;
                session.Insert(userConfig);

                return defaultValue;
            }
            return userConfig.Configvalue;
        }

        /// <summary>
        /// 设置用户配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // An empty or null part of the key makes the call a no-op, so no row is written under
            // a partial key.
            if (string.IsNullOrEmpty(sectionGroup) || string.IsNullOrEmpty(section) || string.IsNullOrEmpty(configKey)) return;
            Session session = this.Session;
            string renrafenUserName = CurrentLoginUser.UserName;

            object[] objs = new object[] { sectionGroup, section, configKey };
            string where = "sectionGroup={0} and sectionName={1} and configKey={2}";

            Sys_userConfig userConfig = session.GetFristEntityByWhere<Sys_userConfig>(where, objs);
            if (userConfig == null)
            {
                userConfig = new Sys_userConfig();
                userConfig.Sectiongroup = sectionGroup;
                userConfig.Sectionname = section;
                userConfig.Configkey = configKey;
                userConfig.Configvalue = configValue;
                userConfig.Sszgusername = renrafenUserName;
                session.Insert(userConfig);

                return;
            }

            // An existing row keeps its key columns and stored user name. Only the value changes,
            // and the row is written back by its primary key.
            userConfig.Configvalue = configValue;
            session.UpdateByKey(userConfig);
        }
    }
}
