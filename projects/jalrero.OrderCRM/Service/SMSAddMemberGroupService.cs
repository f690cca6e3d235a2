/*
 * Thin wrapper over the member-group DAO: one call checks whether a group name is already taken
 * and the other inserts a group, with no validation in between.
 */
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 增加会员分组
    /// </summary>
    public class SMSAddMemberGroupService:ISMSAddMemberGroupService
    {
        private ISMSAddMemberGroupDao _dao;

        public SMSAddMemberGroupService(ISMSAddMemberGroupDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 检查组名是否已经存在
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public bool CheckGroupNameRepeat(string groupName)
        {
            return _dao.CheckGroupNameRepeat(groupName);
        }
        /// <summary>
        /// 增加会员分组
        /// </summary>
        /// <param name="membergroup"></param>
        public void AddMemberGroup(Sys_MemberGruop membergroup)
        {
            // Nothing here calls CheckGroupNameRepeat first, so callers that need unique names
            // must check before adding.
            _dao.AddMemberGroup(membergroup);
        }
    }
}
