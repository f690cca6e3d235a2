/*
 * Serves stored messages to the UI through the message DAO given to the constructor. SetMsgRead
 * marks a message read and queues a read record that MsgGetService.UpdateMsgState later clears.
 * The two list methods wrap each stored message in a MsgViewEntity with an HTML rendering. DelMsgs
 * deletes a batch.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 消息服务类
    /// </summary>
    class MsgService : IService.IMsgService, Common.IServiceBase
    {
        IDao.IMsgDao _msgDao = null;

        /// <summary>
        /// 消息服务类构造函数
        /// </summary>
        /// <param name="msgDao"></param>
        public MsgService(IDao.IMsgDao msgDao)
        {
            _msgDao = msgDao;
        }

        /// <summary>
        /// 设置信息已读
        /// </summary>
        /// <param name="msg">要设置已读的消息</param>
        public void SetMsgRead(Sys_msg msg)
        {
            if (msg == null)
            {
                return;
            }
            // The message is saved as read locally first, then a Sys_msgRead row with the current
            // time is added for the background service to pick up.
            msg.Isread = 1;
            _msgDao.InsertOrUpdateMsg(msg);
            Sys_msgRead read = new Sys_msgRead();
            read.Msgid = msg.Id;
            read.Readtime = DateTime.Now;
            _msgDao.InsertMsgRead(read);
        }

        /// <summary>
        /// Returns an empty list, never null, when the DAO yields nothing, since
        /// ConvertToMsgViewEntity handles that case.
        /// </summary>
        public IList<MsgViewEntity> GetLatestMsg()
        { 
             IList< Sys_msg> msgList= _msgDao.GetLatestMsg();
             return ConvertToMsgViewEntity(msgList);
        }

        public IList<MsgViewEntity> GetHistotyMsg()
        {
            IList<Sys_msg> msgList = _msgDao.GetHistotyMsg();
            return ConvertToMsgViewEntity(msgList);
        }

        /// <summary>
        /// A null or empty list returns without calling the DAO.
        /// </summary>
        public void DelMsgs(IList<Sys_msg> msgList)
        {
            if (msgList == null || msgList.Count <= 0)
            {
                return;
            }
            _msgDao.DelMsg(msgList);

        }

        #region 内部方法

        /// <summary>
        /// 将Sys_msg转成显示用类
        /// </summary>
        /// <param name="msgList"></param>
        /// <returns></returns>
        private IList<MsgViewEntity> ConvertToMsgViewEntity(IList<Sys_msg> msgList)
        {
            IList<MsgViewEntity> viewEntityList = new List<MsgViewEntity>();
            // A fresh empty list is returned for null or empty input, so callers need no null
            // check.
            if (msgList == null || msgList.Count <= 0)
            {
                return viewEntityList;
            }
            MsgViewEntity viewEntity = null;
            for (int i = 0; i < msgList.Count; i++)
            {
                viewEntity = new MsgViewEntity();
                viewEntity.Msg = msgList[i];
                viewEntity.DisplayInfo = GetDisplayString(msgList[i]);
                viewEntityList.Add(viewEntity);
            }
            return viewEntityList;
        }

        /// <summary>
        /// 获取消息的展示格式
        /// </summary>
        /// <param name="msg">要展示的消息</param>
        /// <returns>返回消息展示格式</returns>
        private string GetDisplayString(Sys_msg msg)
        {
            string resultString = "";
            // A null message renders as an empty string.
            if (msg == null)
            {
                return resultString;
            }
            string htmlHeadString = @"<html>                     
                       <head>
                         <style type=""text/css"">
                            body{font-size:10px;}
                         </style>
                       </head>
                       <body><table>";
            string htmlFootString = "</table></body></html>";
            // Title and sender name are HTML-encoded, while Content is inserted as it stands, so
            // any markup in it is rendered; the date shows in yyyy-MM-dd form with no time.
            string bodyString = @"
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span ><strong>" + System.Net.WebUtility.HtmlEncode(msg.Title) + @"</strong></span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span>" + System.Net.WebUtility.HtmlEncode(msg.Sendername) + "于" + msg.Crtdate.ToString("yyyy-MM-dd") + @"发送</span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span >&nbsp;&nbsp;</span>
                                </td>
                            </tr>
                            <tr>
                                <td  style=""width:5px""></td>
                                <td width=""100%"">&nbsp;&nbsp;" + msg.Content + @"</td>
                                <td  style=""width:5px""></td>
                            </tr>";
            resultString = htmlHeadString + bodyString + htmlFootString;
            return resultString;
        }

        #endregion
    }
}
