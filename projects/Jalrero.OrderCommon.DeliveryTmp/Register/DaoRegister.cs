// Jalrero.OrderCommon.DeliveryTmp.Register.DaoRegister: the data layer of this module, which its services take and no register of the part names.
using Autofac.Builder;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.DeliveryTmp.IDao;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
        }
    }
}
