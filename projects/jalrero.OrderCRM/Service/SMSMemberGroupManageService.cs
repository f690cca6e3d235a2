/*
 * Exposes SMS member groups through an injected ISMSMemberGroupManageDao, forwarding each count,
 * list, lookup and delete call unchanged and returning whatever the DAO returns.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Service
{
    public class SMSMemberGroupManageService : ISMSMemberGroupManageService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor and used by every method; no method checks it for null, so a
        /// null DAO only fails at the first call.
        /// </summary>
        private ISMSMemberGroupManageDao _dao;
        public SMSMemberGroupManageService(ISMSMemberGroupManageDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取群组数量
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public int GetMemberGoupCount(string groupName)
        {
            return _dao.GetMemberGoupCount(groupName);
        }

        /// <summary>
        /// 获取短信会员组列表
        /// </summary>
        /// <returns></returns>
        public  IList<Sys_MemberGruop> GetMemberGroupList()
        {
            return _dao.GetMemberGroupList();
        }

        /// <summary>
        /// 删除会员组
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupName"></param>
        public void DeleteMemberGroup(int id, string groupName)
        {
            // Both the id and the group name are passed on, and the DAO decides how they are used.
            _dao.DeleteMemberGroup(id, groupName);
        }

        /// <summary>
        /// 根据ID获取会员组信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_MemberGruop GetMemberGroupInfo(int id)
        {
            return _dao.GetMemberGroupInfo(id);
        }
    }
}
