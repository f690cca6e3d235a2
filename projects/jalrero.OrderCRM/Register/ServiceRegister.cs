/*
 * Registers the business-logic services of the CRM module on an Autofac ContainerBuilder, each
 * under its own interface. The list mirrors the data-access list in DaoRegister, plus a service
 * for the CRM home page. A caller resolving IOrderListService from the built container, for
 * example, gets an OrderListService, and the container also supplies that service's constructor
 * dependencies.
 */
using Autofac.Builder;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Register
{
    /// <summary>
    /// Like the other IRegisterBase implementations, it only adds mappings and builds nothing
    /// itself.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// Each call adds one independent mapping, and no interface is registered twice, so the
        /// order of the lines does not matter. If a second class were added for the same interface,
        /// Autofac would resolve the one registered last by default.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //订单列表
            builder.Register<OrderListService>().As<IOrderListService>();

            //用户配置
            builder.Register<UserConfigService>().As<IUserConfigService>();

            //工具菜单中的快捷菜单
            builder.Register<ToolService>().As<IToolService>();

            //更新库存信息
            builder.Register<UpdateSysDataService>().As<IUpdateSysDataService>();

            //发送记录
            builder.Register<SMSSendLogService>().As<ISMSSendLogService>();

            //会员管理
            builder.Register<SMSMemberManageService>().As<ISMSMemberManageService>();

            //等级设置
            builder.Register<SMSMemberGradeSetService>().As<ISMSMemberGradeSetService>();

            //分组管理
            builder.Register<SMSMemberGroupManageService>().As<ISMSMemberGroupManageService>();

            //新增分组
            builder.Register<SMSAddMemberGroupService>().As<ISMSAddMemberGroupService>();

            //导入会员
            builder.Register<ImportMemberInfoService>().As<IImportMemberInfoService>();

            // 自建模版
            builder.Register<SMSTemplateCreatedService>().As<ISMSTemplateCreatedService>();

            // 选择模版
            builder.Register<SMSTemplateSelectedService>().As<ISMSTemplateSelectedService>();

            //新建消息
            builder.Register<SMSMessageSendService>().As<ISMSMessageSendService>();

            //订单发送
            builder.Register<SMSBillMessageSendService>().As<ISMSBillMessageSendService>();

            // 添加儿子模版
            builder.Register<SMSTemplateChildManageService>().As<ISMSTemplateChildManageService>();

            //Crm首页
            builder.Register<CrmHomePageService>().As<ICrmHomePageService>();

            //签名管理
            builder.Register<SMSSignatureManagerService>().As<ISMSSignatureManagerService>();

            //CRM订单批量导出
            builder.Register<ExportOrderService>().As<IExportOrderService>();
        }
 
        #endregion
        
    }
}
