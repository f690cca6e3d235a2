/*
 * Message data access grouped into regions: stored messages, their read markers, the last fetch
 * time, system logs, and a polling queue with its own fetch time.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 说明：IMsgDao
    /// </summary>
    internal interface IMsgDao : IDaoBase
    {
        void InsertOrUpdateMsg(Sys_msg msg);
        /// <summary>
        /// 获取未读消息
        /// </summary>
        IList<Sys_msg> GetLatestMsg();

        /// <summary>
        /// 获取历史消息，包括已读和未读
        /// </summary>
        IList<Sys_msg> GetHistotyMsg();

        void DelMsg(IList<Sys_msg> msgList);

        #region 已读状态相关
        void InsertMsgRead(Sys_msgRead msgRead);

        IList<Sys_msgRead> GetMsgReads();

        void DeleteMsgRead(IList<Sys_msgRead> msgReadList);
        #endregion


        #region 基础数据相关方法
        /// <summary>
        /// Separate from GetMsgPollingLastGetTime, which has its own update method.
        /// </summary>
        DateTime GetLastGetTime();

        void UpdateLastGetTime(DateTime lastGetTime);
        #endregion

        #region 系统日志相关

        /// <summary>
        /// 获取日志
        /// </summary>
        IList<Sys_sysLog> GetSysLogList();

        void DelLog(IList<Sys_sysLog> logList);

        /// <summary>
        /// Count of system log rows, alongside the full list that GetSysLogList returns.
        /// </summary>
        int GetSysLogListCount();
        #endregion


        #region 轮询相关
        DateTime GetMsgPollingLastGetTime();

        void UpdateMsgPollingLastGetTime(DateTime lastGetTime);

        IList<Sys_msg> GetMsgPollingLatestMsg();

        /// <summary>
        /// Deletes one polling message by its int id, unlike the list-based deletes above.
        /// </summary>
        void DeleteMsgPollingMsg(int id);
        #endregion
    }
}
