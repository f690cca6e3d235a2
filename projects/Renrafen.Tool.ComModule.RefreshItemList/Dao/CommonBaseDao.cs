/*
 * Gives data-access classes a database session tied to ToolCode. Each read of Session checks that
 * ToolCode is set, then builds a new SQL Server session from the connection string that ToolServer
 * returns for that code, so ToolCode must be assigned before any data call.
 */
using System;

namespace Renrafen.Tool.ComModule.RefreshItemList.Dao
{
    /// <summary>
    /// 公共的Dao类
    /// </summary>
    public class CommonBaseDao
    {
        #region 属性

        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode { get; set; }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法初始化
        /// </summary>
        public CommonBaseDao()
        {

        }
        #endregion

        #region 属性

        /// <summary>
        /// 公共的获取数据操作类
        /// </summary>
        protected DataUtil.Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                else
                {
                    // Every read creates a fresh session, so callers keep one local copy per
                    // operation rather than reading the property repeatedly.
                    return new DataUtil.Session(CommonUtil.DbTypeEnum.SQLSERVER, ToolBox.Tool.ToolServer.GetDbConnString(ToolCode));
                }
            }
        }
        #endregion
    }
}
