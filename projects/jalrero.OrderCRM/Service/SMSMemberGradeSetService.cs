/*
 * Passes member grade settings for SMS straight to its data access object, with no checks or
 * changes of its own.
 */
using System.Collections.Generic;

using Renrafen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ExceptionHelper;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.ToolBox.Entity;
using Renrafen.DataUtil.ToolBox.Common;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using Renrafen.ToolBox.Tool.Taobao;
using jalrero.Tool;
using jalrero.Tool.Tool;
using jalrero.DbEntity;
using Renrafen.DataUtil.ToolBox.Dao;
using Renrafen.ToolBox.ApiClient.SoaApi;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 短信会员等级策略配置服务类
    /// </summary>
    public class SMSMemberGradeSetService : ISMSMemberGradeSetService, IServiceBase
    {
        private ISMSMemberGradeSetDao _dao;

        public SMSMemberGradeSetService(ISMSMemberGradeSetDao dao)
        {
            this._dao = dao;
        }
        #region ISMSMemberGradeSetService 成员

        /// <summary>
        /// The list and the isCreat flag reach the data access object unchanged, so what a null or
        /// empty list or the flag does is decided there.
        /// </summary>
        public void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat)
        {
            _dao.UpdateMemberGrade(memberGradeList, isCreat);
        }

        #endregion
    }
}
