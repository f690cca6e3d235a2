/*
 * Registers SmsSendMessageService with the Autofac builder as ISmsSendMessageService. Building it
 * needs the ISMSTemplateManageDao registration made by DaoRegister, since its constructor takes
 * that interface.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using ONS = Jalrero.OrderCommon.SmsTmp.IService;
using ONSImp = Jalrero.OrderCommon.SmsTmp.Service;

namespace Jalrero.OrderCommon.SmsTmp.Register
{
    #region 服务注入类
    /// <summary>
    /// 服务注入类
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region [服务注入方法]
        /// <summary>
        /// 服务注入方法
        /// </summary>
        /// <param name="builder">生成器</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ONSImp.SmsSendMessageService>().As<ONS.ISmsSendMessageService>();
         
        }
        #endregion
    }
    #endregion
}
