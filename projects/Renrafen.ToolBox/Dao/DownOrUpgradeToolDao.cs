/*
 * Reads and records the installed version of a tool, looks up the tool's product row, and exposes
 * the upgrade domain from BaseDao's configuration. InsertOrUpdateToolVersion keeps one
 * Tool_version row per tool code, shifting the current version into Lastver whenever a new version
 * is recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Dao
{
    class DownOrUpgradeToolDao : BaseDao, IDownOrUpgradeToolDao
    {
        public Tool_productsInfo GetProduct(string toolCode)
        {
            // When several products share the code, the first one returned is used. An empty
            // result gives null.
            System.Collections.Generic.IList<Tool_productsInfo> products = this.Session.GetEntityListByWhere<Tool_productsInfo>("Code={0}", new object[1] { toolCode });
            if (products == null || products.Count <= 0)
            {
                return null;
            }
            return products[0];
        }

        public Tool_version GetToolVer(string toolCode)
        {
            System.Collections.Generic.IList<Tool_version> versions = this.Session.GetEntityListByWhere<Tool_version>("toolCode={0}", new object[1] { toolCode });
            if (versions == null || versions.Count <= 0)
            {
                return null;
            }
            return versions[0];
        }

        public void InsertOrUpdateToolVersion(string toolCode, string curVersion)
        {
            // Without a tool code there is no row to find or create, so nothing is written.
            if (string.IsNullOrEmpty(toolCode)) return;

            Tool_version oldVersion = this.Session.GetFristEntityByWhere<Tool_version>("toolCode={0}", new object[1] { toolCode });
            if (oldVersion == null)
            {
                oldVersion = new Tool_version();
                oldVersion.Toolcode = toolCode;
                // A first record has no earlier version, so Lastver gets this placeholder.
                oldVersion.Lastver = "0.00.00";
                oldVersion.Curver = curVersion;
                oldVersion.Modifytime = DateTime.Now;
                this.Session.Insert(oldVersion);
            }
            else
            {
                // For example, a row with Curver 1.02.00 updated to 1.03.00 ends with Lastver
                // 1.02.00 and Curver 1.03.00.
                oldVersion.Lastver = oldVersion.Curver;
                oldVersion.Curver = curVersion;
                oldVersion.Modifytime = DateTime.Now;
                this.Session.UpdateByKey(oldVersion);
            }
        }

        /// <summary>
        /// 升级工具域名
        /// </summary>
        public string UpgradeDomain
        {
            // Comes from the cached Upgrade domain setting in BaseDao.
            get { return this.UpgradeDomainName; }
        }
    }
}
