// ServiceRegister: the registers of this tool's services, which no part of this tool holds; written after the order tools' registers (098_jalreroOrderPrintRegister).
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.Service;

namespace jalrero.CaiGouDan.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<DownloadOfTaobaoFenxiaoOrderDetailService>().As<IDownloadBaseService>().Named(jalrero.CaiGouDan.DbEntity.Enum.DownloadOrderSysTypeEnum.淘宝.ToString());
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
        }
    }
}
