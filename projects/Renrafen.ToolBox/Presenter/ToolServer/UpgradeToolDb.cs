/*
 * Runs a tool's database upgrade scripts and schema repairs through the update service, reading
 * the tool's current and latest versions from the download/upgrade service. Each upgrade that gets
 * past its checks records the tool code and its script in a dictionary that lives as long as this
 * object. GetToolSqlXmlDic hands out that same dictionary. Blank inputs or an unknown tool version
 * make the calls return silently.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// 升级工具数据库
    /// </summary>
    class UpgradeToolDb : IUpgradeToolDb
    {
        /// <summary>
        /// 变量：数据库更新
        /// </summary>
        private IUpdateDbService _updateDbService = null;
        /// <summary>
        /// 变量：下载或升级工具接口
        /// </summary>
        private IDownOrUpgradeToolService _downOrUpgradeToolService = null;
        /// <summary>
        /// 变量：已更新工具数据库的字典集合
        /// </summary>
        private Dictionary<string,string> _updateToolSqlDic = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="updateDbService">数据库更新接口</param>
        /// <param name="downOrUpgradeToolService">下载或升级工具接口</param>
        public UpgradeToolDb(IUpdateDbService updateDbService, 
            IDownOrUpgradeToolService downOrUpgradeToolService)
        { 
            this._updateDbService = updateDbService;
            this._downOrUpgradeToolService = downOrUpgradeToolService;
            // The dictionary is created once here and never replaced, so callers of
            // GetToolSqlXmlDic see later additions too.
            this._updateToolSqlDic = new Dictionary<string, string>();
        }

        #region IUpgradeToolDb 成员
        /// <summary>
        /// 升级工具数据库
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolConnString">工具数据库连接</param>
        /// <param name="toolUpgradeSqlXml">工具升级脚本</param>
        public void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml)
        {
            // Any null or empty argument ends the call with no error and nothing recorded.
            if (string.IsNullOrEmpty(toolCode) || string.IsNullOrEmpty(toolConnString)
                || string.IsNullOrEmpty(toolUpgradeSqlXml)) 
            {
                return;
            }

            Tool_version toolVer = this._downOrUpgradeToolService.GetToolVer(toolCode);
            if (toolVer == null) 
            { 
                return;
            }

            // The script is recorded before the update runs, so it stays in the dictionary even if
            // UpdateToolDb throws. A repeat call for the same code replaces the earlier script.
            this._updateToolSqlDic[toolCode] = toolUpgradeSqlXml;
            // Curver and Lastver are passed as they come. Which scripts apply between the two
            // versions is left to the update service.
            _updateDbService.UpdateToolDb(toolConnString, toolUpgradeSqlXml, toolVer.Curver, toolVer.Lastver);
        }

        /// <summary>
        /// 修复工具数据表增加字段
        /// </summary>
        /// <param name="toolConnString">工具数据库连接</param>
        /// <param name="toolSqlXml">工具增加字段的脚本</param>
        public void RepaireToolDbSchema(string toolConnString, string toolSqlXml)
        {
            // Both arguments must be non-empty. Otherwise the repair is skipped and nothing is
            // recorded.
            if (string.IsNullOrEmpty(toolConnString) || string.IsNullOrEmpty(toolSqlXml))
            { 
                return;
            }

            this._updateDbService.RepaireToolDbSchema(toolConnString, toolSqlXml);
        }

        /// <summary>
        /// 获取已更新工具数据库的字典集合
        /// </summary>
        public Dictionary<string, string> GetToolSqlXmlDic()
        { 
            // Returns the live dictionary itself, so any change a caller makes also changes this
            // object's record.
            return this._updateToolSqlDic;
        }
        #endregion
    }
}
