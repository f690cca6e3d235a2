// The tool's enums that no part holds, written from their callers: TemplateProductIdEnum and OrderStateEnum (switched over by TemplateProductIdGettter
// and OrderStateGetter, part 059; order states 0-5 as GetGetOrderStateByState numbers them), the template types (2 发货, 3 好评, 4 营销短信（短信群发）: the numbers
// of TemplateTypeGetter and the send log's type list), the states of a template or signature at the SMS service (-1 unsent: the column default of
// ToolDao.UpdateSql11006; 1 passed: the state it sets on the approved signatures), and the member enums of UpdateSysDataDao (the values that the member Daos and views use).
namespace jalrero.OrderCRM.DbEntity
{
    /// <summary>
    /// 短信模版所属产品
    /// </summary>
    public enum TemplateProductIdEnum
    {
        绑定手机,
        退换货审核,
        ExactQuantity,
        GUANLIKEHU,
        OrderMessage,
        ZHENGDINGDANBAO,
        Zhutong,
        for_Telvato_ExpressBill,
        fuwutongzhi,
        短信通知,
        定向营销
    }

    /// <summary>
    /// 短信模版类型
    /// </summary>
    public enum TemplateType
    {
        发货 = 2,
        好评 = 3,
        Mass = 4
    }

    /// <summary>
    /// 营销短信模版类型（指定号码发送时选择的模版）
    /// </summary>
    public enum MarketTemplateType
    {
        Order = 4,
        ReserveOrder = 5,
        CustomerAndStock = 6
    }

    /// <summary>
    /// 短信模版在短信平台的审核状态（英文名与中文名同值）
    /// </summary>
    public enum SmsTemplateState
    {
        NotAuditing = -1,
        待提交审核 = -1,
        Auditing = 0,
        待审核 = 0,
        AuditPass = 1,
        审核通过 = 1,
        已通过 = 1,
        NotAuditPass = 2,
        审核未通过 = 2
    }

    /// <summary>
    /// 短信签名在短信平台的审核状态
    /// </summary>
    public enum SmsSignatureState
    {
        NotAuditing = -1,
        待提交审核 = -1,
        Auditing = 0,
        待审核 = 0,
        AuditPass = 1,
        审核通过 = 1,
        NotAuditPass = 2,
        审核未通过 = 2
    }

    /// <summary>
    /// 短信模版审核状态（订单通知模版页的名称）
    /// </summary>
    public enum TemplateState
    {
        待提交审核 = -1,
        待审核 = 0,
        已通过 = 1,
        审核未通过 = 2
    }

    /// <summary>
    /// 审核状态（指定号码发送页的名称）
    /// </summary>
    public static class RenrafenProEnum
    {
        public enum SmsTemplateState
        {
            待提交审核 = -1,
            待审核 = 0,
            审核通过 = 1,
            审核未通过 = 2
        }

        public enum SmsSignatureState
        {
            待提交审核 = -1,
            待审核 = 0,
            审核通过 = 1,
            审核未通过 = 2
        }
    }

    public enum YesNoEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// 会员等级（新会员为 1）
    /// </summary>
    public enum MemberGrades
    {
        LVMANYUAN = 1
    }

    /// <summary>
    /// 是否黑名单：0 是，1 否（SMSMemberManageDao.UpdateMemberBlcklist 与会员管理的“是否黑名单”选项的取值）
    /// </summary>
    public enum IsBlacklist
    {
        yes = 0,
        not = 1
    }

    /// <summary>
    /// 会员分组类型（0 手动分组，1 按条件分组：SMSAddMemberGroupDao 为其找出符合条件的会员）
    /// </summary>
    public enum GroupType
    {
        GROUPTYPEHAND = 0,
        GROUPTYPECUSTOM = 1
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5
    }
}
