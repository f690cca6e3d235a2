/*
 * Stores and queries messages, message-read markers and system logs in the local database. It also
 * keeps the message-fetch and polling timestamps in the user config. The timestamps are written as
 * "yyyy-MM-dd HH:mm:ss" text and read back with DataConvert.ToDateTime, so the save and load
 * formats must stay the same. Message queries split on a seven-day window and are limited to fixed
 * receiver values.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;


namespace Renrafen.ToolBox.Dao
{
    class MsgDao:BaseDao,IMsgDao
    {
        public void InsertOrUpdateMsg(Sys_msg msg)
        {
            if (msg == null)
            {
                return;
            }
            // Content longer than 2000 characters is cut to its first 1999 before the insert or
            // update.
            if (msg.Content != null && msg.Content.Length > 2000)
            {
                msg.Content = msg.Content.Substring(0, 1999);
            }
            Session.InsertOrUpdateByKey<Sys_msg>(msg);
        }

        public IList<Sys_msgRead> GetMsgReads()
        {
            return Session.GetAllEntity<Sys_msgRead>();
        }

        public void DeleteMsgRead(IList<Sys_msgRead> msgReadList)
        {
            if(msgReadList == null || msgReadList.Count <= 0)
            {
                return;
            }
            // If none of the items gives an id, the joined string is empty and no delete is run.
            string ids = Sys_msgRead.ConnectValuesWithChar(msgReadList, "id", WrapCharType.None, false);
            if(!string.IsNullOrEmpty(ids))
            {
                Session.DeleteByWhere<Sys_msgRead>("id in(" + ids + ")", null);
            }
        }

        public void DeleteMsgPollingMsg(int id)
        {
            Session.DeleteByKey<Sys_msg>(id);
        }

        public DateTime GetLastGetTime()
        {
            // Falls back to a fixed default time when no value has been stored yet.
            string dtStr = ConfigData.GetUserConfig("AppConfig", "Msg", "LastUpdateTime", "2011-01-01 00:00");
            return DataConvert.ToDateTime(dtStr);
        }

        public void UpdateLastGetTime(DateTime lastGetTime)
        {
            string time = lastGetTime.ToString("yyyy-MM-dd HH:mm:ss");
            ConfigData.SetUserConfig("AppConfig", "Msg", "LastUpdateTime", time);
        }

        public DateTime GetMsgPollingLastGetTime()
        {
            string dtStr = ConfigData.GetUserConfig("AppConfig", "Msg", "MsgPollingLastUpdateTime", "2019-01-08 00:00");
            // A stored value that contains "0001", such as a formatted DateTime.MinValue, is
            // replaced by the same default that is used when nothing is stored.
            if(dtStr.Contains("0001"))
            {
                dtStr = "2019-01-08 00:00";
            }
            return DataConvert.ToDateTime(dtStr);
        }

        public void UpdateMsgPollingLastGetTime(DateTime lastGetTime)
        {
            string time = lastGetTime.ToString("yyyy-MM-dd HH:mm:ss");
            // An unset time like DateTime.MinValue is stored as the current time, so the polling
            // start never falls back to year 0001.
            if (time.Contains("0001"))
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            ConfigData.SetUserConfig("AppConfig", "Msg", "MsgPollingLastUpdateTime", time);
        }

        public void InsertMsgRead(Sys_msgRead msgRead)
        {
            Session.Insert<Sys_msgRead>(msgRead);
        }

        public IList<Sys_msg> GetLatestMsg()
        {
            // The same seven-day cutoff is used in GetHistotyMsg with the opposite comparison.
            // Because each call works out its own "now", the two lists are taken at slightly
            // different moments.
            DateTime lastDate = DateTime.Now.AddDays(-7);
            return Session.GetEntityListByWhere<Sys_msg>("receiver={0} and crtDate>{1} order by crtDate desc", "qqdpfz",
                lastDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public IList<Sys_msg> GetMsgPollingLatestMsg()
        {
            return Session.GetEntityListByWhere<Sys_msg>("receiver={0}order by crtDate desc", "jalrero");
        }

        public IList<Sys_msg> GetHistotyMsg()
        {
            DateTime lastDate = DateTime.Now.AddDays(-7);
            return Session.GetEntityListByWhere<Sys_msg>("receiver={0} and crtDate<{1} order by crtDate desc", "qqdpfz",
                lastDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public void DelMsg(IList<Sys_msg> msgList)
        {
            if(msgList == null || msgList.Count <= 0)
            {
                return;
            }
            string ids = Sys_msg.ConnectValuesWithChar(msgList, "id", WrapCharType.None, true);
            if(string.IsNullOrEmpty(ids))
            {
                return;
            }
            // The receiver condition is kept alongside the ids, so only messages of this receiver
            // are removed even if other ids are passed in.
            Session.DeleteByWhere<Sys_msg>("id in(" + ids + ") and receiver={0}", "qqdpfz");
        }

        public IList<Sys_sysLog> GetSysLogList()
        {
            return Session.GetEntityListByWhere<Sys_sysLog>("1=1", null,1,10000);
        }

        public void DelLog(IList<Sys_sysLog> logList)
        {
            if (logList == null || logList.Count <= 0)
            {
                return;
            }
            string ids = Sys_sysLog.ConnectValuesWithChar(logList, "id", WrapCharType.None, false);
            if(!string.IsNullOrEmpty(ids))
            {
                Session.DeleteByWhere<Sys_sysLog>("id in(" + ids + ")", null);
            }
        }

        public int GetSysLogListCount()
        {
            // Counts with its own SQL rather than through the entity query used by GetSysLogList.
            return Session.ExecuteScalarToInt("select count(id) from sys_sysLog");
        }
    }
}
