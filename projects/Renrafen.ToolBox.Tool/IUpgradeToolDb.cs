/*
 * Upgrades or repairs a tool's database schema from SQL text held as XML, using a per-tool
 * connection string; GetToolSqlXmlDic supplies string-keyed SQL XML entries.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 工具数据库升级接口
    /// </summary>
    public interface IUpgradeToolDb
    {
        void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml);

        /// <summary>
        /// 修复表结构
        /// </summary>
        /// <param name="toolConnString">数据库连接字符串</param>
        /// <param name="toolSqlXml">接口工具v1升级Sql语句或见表语句字符串</param>
        void RepaireToolDbSchema(string toolConnString, string toolSqlXml);

        Dictionary<string, string> GetToolSqlXmlDic();
    }
}
