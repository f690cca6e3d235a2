// ISMSMemberGradeSetService: the interface of the SMS marketing tool's SMSMemberGradeSetService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil.ToolBox.Common;
using Renrafen.DataUtil.ToolBox.Dao;
using Renrafen.DataUtil.ToolBox.Entity;
using Renrafen.ToolBox.ApiClient.SoaApi;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ExceptionHelper;
using Renrafen;
using System.Collections.Generic;
using jalrero.DbEntity;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;
using jalrero.Tool.Tool;
using jalrero.Tool;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSMemberGradeSetService
    {
        void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat);
    }
}
