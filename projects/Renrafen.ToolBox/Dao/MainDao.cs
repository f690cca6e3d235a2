/*
 * Handles main-window data: the unread message count, related tools, and tool use tracking.
 * UpdateUseNumer reports each use to the upgrade service first. It then saves the use count to the
 * local tool row and refreshes that tool's latest-use record.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ApiClient.Upgrade;



namespace Renrafen.ToolBox.Dao
{
    internal class MainDao:BaseDao,IMainDao
    {

        public int GetNotReadMsgCount()
        {
            // Counts unread messages addressed to the current login user only.
            return Session.GetCount<Sys_msg>("isRead=0 and receiver={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 是否曾经使用过工具
        /// </summary>
        public bool UseToolEver()
        {
            // Counts latest-use rows for every user, not only the current one.
            int count = Session.GetCount<Tool_latestUse>("1=1", null);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return Session.GetEntityListByWhere<Tool_rel>("toolCode={0}", toolCode);
        }

        /// <summary>
        /// 更新使用次数
        /// </summary>
        public void UpdateUseNumer(string toolCode)
        {
            if(string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            //数量放到后台维护。
            UpdateProductUseCountResponse updateResponse = UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, toolCode);

            Tool_productsInfo tool = GetToolByCode(toolCode);
            if(tool != null)
            {
                // When the server answers, its count replaces the local one. When it fails, the
                // local count goes up by one. For example, a local count of 5 becomes 6 when the
                // server errors.
                if (!updateResponse.IsError)
                {//从服务器读取使用量
                    tool.Usecount = DataConvert.ToInt(updateResponse.UseCount);
                }
                else
                {//程序自增。
                    tool.Usecount = tool.Usecount + 1;
                }
                Session.UpdateByKey<Tool_productsInfo>(tool);
                UpdateLastestUse(toolCode);
            }
        }

        /// <summary>
        /// Upsert keyed on tool code only. The user name is written only when the row is first
        /// created. Later uses refresh just the time.
        /// </summary>
        private void UpdateLastestUse(string toolCode)
        {
            //更新最近使用
            Tool_latestUse latestUse = Session.GetFristEntityByWhere<Tool_latestUse>("Toolcode={0}", toolCode);
            if (latestUse == null)
            {
                latestUse = new Tool_latestUse();
                latestUse.Toolcode = toolCode;
                latestUse.Sszgusername = CurrentLoginUser.UserName;
                latestUse.Latestusetime = DateTime.Now;
                Session.Insert<Tool_latestUse>(latestUse);
            }
            else
            {
                latestUse.Latestusetime = DateTime.Now;
                Session.UpdateByKey<Tool_latestUse>(latestUse);
            }
        }
    }
}
