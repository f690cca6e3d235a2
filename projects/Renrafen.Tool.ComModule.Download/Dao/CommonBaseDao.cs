/*
 * Base data-access class that builds a database session for the tool named by ToolCode and loads
 * pending download items for a shop. Each read of Session constructs a new Session from the
 * connection string ToolServer returns for the current ToolCode, so ToolCode must be set before
 * any query runs.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 工具代码
        /// </summary>
        private string _toolCode = null;

        /// <summary>
        /// 获取或设置工具代码
        /// </summary>
        public string ToolCode
        {
            get
            {
                return this._toolCode;
            }
            set
            {
                this._toolCode = value;
            }
        }

        /// <summary>
        /// 获取会话
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    // A null or empty ToolCode fails here, before any connection string is looked
                    // up.
                    throw new Exception("ToolCode不可以为空");
                }
                // A fresh Session is created on every access; none is cached by this class.
                return new Session(DbTypeEnum.HSQL, ToolServer.GetDbConnString(ToolCode));
            }
        }

        public IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop)
        {
            // A positive shop Id filters by shopId; an Id of zero or below falls back to filtering
            // by the shop's Sysid.
            if (sysShop.Id > 0)
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("shopId={0}", sysShop.Id);
            }
            else
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("sysId={0}", sysShop.Sysid);
            }
        }
    }
}
