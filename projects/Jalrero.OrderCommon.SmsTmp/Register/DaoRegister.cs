/*
 * Registers SMSTemplateManageDao with the Autofac builder as the implementation of
 * ISMSTemplateManageDao, which is what SmsSendMessageService's constructor receives when the
 * container builds it.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using ONDI = Jalrero.OrderCommon.SmsTmp.IDao; 
using ONDaoImp = Jalrero.OrderCommon.SmsTmp.Dao;

namespace Jalrero.OrderCommon.SmsTmp.Register
{
    #region [数据层服务注入类]
    /// <summary>
    /// 数据层DaoRegister类
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        #region [数据层服务注入方法]
        /// <summary>
        /// 服务注入方法
        /// </summary>
        /// <param name="builder">生成器</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ONDaoImp.SMSTemplateManageDao>().As<ONDI.ISMSTemplateManageDao>();
        }
        #endregion
    }
    #endregion
}
