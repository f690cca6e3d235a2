/*
 * Base for tool data-access classes: each read of Session opens a new SQL Server Session on the
 * connection string ToolServer returns for ToolCode, so ToolCode must be assigned before any query
 * runs.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using System;

namespace Renrafen.Tool.ComModule.Export.Dao
{
    /// <summary>
    /// 所有工具Dao的基类
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// 表示从宝贝上架页面传过来的 toolCodeKey,此属性必须在初始化的时候赋值
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// 系统官方数据库连接
        /// </summary>
        protected Session Session
        {
            get
            {
                // Without a tool code there is no database to pick, so access fails early with a
                // clear exception.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                // Each get builds a new Session, so two reads give two separate Session objects.
                return new Session(DbTypeEnum.SQLServer, ToolServer.GetDbConnString(ToolCode));
            }
        }

    }
}
