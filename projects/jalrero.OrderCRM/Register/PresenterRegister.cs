/*
 * Binds each presenter of the CRM screens to the interface the screens ask for, using an Autofac
 * ContainerBuilder. The screens range from the home page and order list to the SMS member,
 * template, signature, export and mass-send screens. Autofac creates each presenter by reflection,
 * so anything its constructor takes must also be registered in the container built from this
 * builder.
 */
using Autofac.Builder;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Register
{
    /// <summary>
    /// Adds presenters only, leaving DAOs and services to DaoRegister and ServiceRegister.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// With As, each presenter is found under the interface given, such as IOrderListPresenter,
        /// rather than under its class name. The pairing follows the types as written, so names
        /// like IUpdateSysDatePresenter must match the declared interface exactly. No interface
        /// appears twice, so the order of the calls does not change which class is resolved.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //工具菜单中的快捷菜单
            builder.Register<ToolPresenter>().As<IToolPresenter>(); 
            //打印订单
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>(); 
            // 订单列表
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            //更新库存数据
            builder.Register<UpdateSysDataPresenter>().As<IUpdateSysDatePresenter>();
            //SMS管理
            builder.Register<SMSCManagePresenter>().As<ISMSCManagePresenter>();
            //发送记录
            builder.Register<SMSSendLogPresenter>().As<ISMSSendLogPresenter>();
            //会员管理
            builder.Register<SMSMemberManagePresenter>().As<ISMSMemberManagePresenter>();
            //等级设置
            builder.Register<SMSMemberGradeSetPresenter>().As<ISMSMemberGradeSetPresenter>();
            //分组管理
            builder.Register<SMSMemberGroupManagePresenter>().As<ISMSMemberGroupManagePresenter>();
            //新增分组
            builder.Register<SMSAddMemberGroupPresenter>().As<ISMSAddMemberGroupPresenter>();
            //导入会员
            builder.Register<ImportMemberInfoPresenter>().As<IImportMemberInfoPresenter>();
            //新建消息
            builder.Register<SMSMessageSendPresenter>().As<ISMSMessageSendPresenter>();
            // 选择模版
            builder.Register<SMSTemplateSelectedPresenter>().As<ISMSTemplateSelectedPresenter>();
            // 自建模版
            builder.Register<SMSTemplateCreatedPresenter>().As<ISMSTemplateCreatedPresenter>();
            //营销助手模板管理
            builder.Register<SMSMarketIngTemplateManagePresenter>().As<ISMSMarkKetingTemplateManagePresenter>();
            //添加儿子模版
            builder.Register<SMSTemplateChildManagePresenter>().As<ISMSTemplateChildManagePresenter>();
            //儿子模版管理
            builder.Register<SMSTemplateManagePresenter>().As<ISMSTemplateManagePresenter>();
            // 订单发送
            builder.Register<SMSBillMessageSendPresenter>().As<ISMSBillMessageSendPresenter>();
            //首页
            builder.Register<CrmHomePagePresenter>().As<ICrmHomePagePresenter>();
            //签名
            builder.Register<SMSSignatureManagerPresenter>().As<ISMSSignatureManagerPresenter>();
            //crm批量导出
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            //sms首页
            builder.Register<SMSHomePagePresenter>().As<ISMSHomePagePresenter>();
            //群发
            builder.Register<SMSMassPresenter>().As<ISMSMassPresenter>();
            
        }
 
        #endregion
    }
}
