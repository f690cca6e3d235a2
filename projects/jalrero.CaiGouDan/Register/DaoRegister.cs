// DaoRegister: the registers of this tool's daos, which no part of this tool holds; written after the order tools' registers (098_jalreroOrderPrintRegister). The shell's AssemblyLoaderService runs each IRegisterBase of the tool folder.
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.Dao;

namespace jalrero.CaiGouDan.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<DownloadOfTaobaoFenxiaoOrderDetailDao>().As<IDownloadOfTaobaoFenxiaoOrderDetailDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
        }
    }
}
