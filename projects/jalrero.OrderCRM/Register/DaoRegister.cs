/*
 * Maps each data-access class of the order and SMS member modules to its interface on an Autofac
 * ContainerBuilder. Code that asks the built container for an interface such as IOrderListDao then
 * gets the matching concrete class. The registrations take effect only once the caller builds a
 * container from this builder.
 */
using Autofac.Builder;
using jalrero.OrderCRM.Dao;
using jalrero.OrderCRM.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Register
{
    /// <summary>
    /// Implements IRegisterBase in the same way as PresenterRegister and ServiceRegister, so all
    /// three can add their mappings to one builder.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// Each call only records a mapping on the builder. Nothing is created until the container
        /// is built and an interface is resolved.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //订单列表
            builder.Register<OrderListDao>().As<IOrderListDao>();
            //用户配置
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            //工具菜单中的快捷菜单
            builder.Register<ToolDao>().As<IToolDao>();
            //全局库存
            builder.Register<UpdateSysDataDao>().As<IUpdateSysDataDao>();
            //发送记录
            builder.Register<SMSSendLogDao>().As<ISMSSendLogDao>();
            //会员管理
            builder.Register<SMSMemberManageDao>().As<ISMSMemberManageDao>();
            //等级设置
            builder.Register<SMSMemberGradeSetDao>().As<ISMSMemberGradeSetDao>();
            //新增分组
            builder.Register<SMSAddMemberGroupDao>().As<ISMSAddMemberGroupDao>();
            //分组管理
            builder.Register<SMSMemberGroupManageDao>().As<ISMSMemberGroupManageDao>();
            //导入会员
            builder.Register<ImportMemberInfoDao>().As<IImportMemberInfoDao>();
            // Template creation and template selection are separate DAOs, each registered under
            // its own interface.
            builder.Register<SMSTemplateCreatedDao>().As<ISMSTemplateCreatedDao>();
            builder.Register<SMSTemplateSelectedDao>().As<ISMSTemplateSelectedDao>();
            //新建消息
            builder.Register<SMSMessageSendDao>().As<ISMSMessageSendDao>();
            // 订单发送
            builder.Register<SMSBillMessageSendDao>().As<ISMSBillMessageSendDao>();
            // 添加儿子模版
            builder.Register<SMSTemplateChildManageDao>().As<ISMSTemplateChildManageDao>();
            //签名管理
            builder.Register<SMSSignatureManagerDao>().As<ISMSSignatureManagerDao>();
            //CRM订单批量导出
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
        }
 
        #endregion
    }
}
