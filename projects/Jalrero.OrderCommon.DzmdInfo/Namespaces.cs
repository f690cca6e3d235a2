// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Jalrero.Common { }

namespace Jalrero.Logistics.IService { }

namespace Jalrero.Member.Common { }

namespace Jalrero.Member.Common.Entity { }

namespace Jalrero.OrderCommon.CaiNiaoPrintInfo.Common { }

namespace Jalrero.OrderCommon.CaiNiaoPrintInfo.IPresenter { }

namespace Jalrero.OrderCommon.Common.BLL { }

namespace Jalrero.OrderCommon.Common.Bll.BllExtend { }

namespace Jalrero.OrderCommon.Common.Builder { }

namespace Jalrero.OrderCommon.Common.Common { }

namespace Jalrero.OrderCommon.Common.DbAccess { }

namespace Jalrero.OrderCommon.Common.DbEntity.Constract { }

namespace Jalrero.OrderCommon.Common.DbEntityCountTemplate { }

namespace Jalrero.OrderCommon.Common.DbEntityDataSet { }

namespace Jalrero.OrderCommon.Common.DbEntityDataSet.EnumGetter { }

namespace Jalrero.OrderCommon.Common.Define { }

namespace Jalrero.OrderCommon.Common.Define.DefineStruct { }

namespace Jalrero.OrderCommon.Common.Define.Enum { }

namespace Jalrero.OrderCommon.Common.DefineConst { }

namespace Jalrero.OrderCommon.Common.DictData { }

namespace Jalrero.OrderCommon.Common.DictData.Dao { }

namespace Jalrero.OrderCommon.Common.DictData.IDao { }

namespace Jalrero.OrderCommon.Common.Entity { }

namespace Jalrero.OrderCommon.Common.Enum { }

namespace Jalrero.OrderCommon.Common.Helper { }

namespace Jalrero.OrderCommon.Common.IManager { }

namespace Jalrero.OrderCommon.Common.Manager { }

namespace Jalrero.OrderCommon.Common.ModelEntity { }

namespace Jalrero.OrderCommon.Common.Presenter { }

namespace Jalrero.OrderCommon.Common.RenrafenData { }

namespace Jalrero.OrderCommon.Common.Request { }

namespace Jalrero.OrderCommon.Common.Service { }

namespace Jalrero.OrderCommon.Common.TaskTool.Task { }

namespace Jalrero.OrderCommon.Common.Tools { }

namespace Jalrero.OrderCommon.Common.Util { }

namespace Jalrero.OrderCommon.Common.Utility { }

namespace Jalrero.OrderCommon.Common.ViewEntity { }

namespace Jalrero.OrderCommon.Common.WayBill { }

namespace Jalrero.OrderCommon.Common.WaybillCode { }

namespace Jalrero.OrderCommon.DzmdInfo.Bll { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.Builder { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.CpInfo { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.Delegate { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.DzmdService { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.Entity { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.Helper { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.PDFClass { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.Tools { }

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity.TMS { }

namespace Jalrero.OrderCommon.DzmdInfo.Facade { }

namespace Jalrero.OrderCommon.DzmdInfo.Interface { }

namespace Jalrero.OrderCommon.DzmdInfo.OrderPrintInfo { }

namespace Jalrero.OrderCommon.DzmdInfo.Presenter.OrderLogisticNoGetPresenter { }

namespace Jalrero.OrderCommon.DzmdInfo.Printer { }

namespace Jalrero.OrderCommon.DzmdInfo.Service.OrderLogisticNoGetService { }

namespace Jalrero.OrderCommon.DzmdInfo.Util { }

namespace Jalrero.OrderCommon.Interface { }

namespace Jalrero.OrderCommon.Warehouse.IService { }

namespace Jalrero.Orders.Common.Entity { }

namespace Jalrero.Orders.Common.Interface { }

namespace Jalrero.Orders.IService { }

namespace Jalrero.Product { }

namespace Jalrero.Product.Common { }

namespace Jalrero.Product.Common.Entity { }

namespace Jalrero.Supplier.IService { }

namespace Renrafen.Business.Common { }

namespace Renrafen.Business.Common.Factory { }

namespace Renrafen.Business.Common.Manager { }

namespace Renrafen.Common { }

namespace Renrafen.Logging { }

namespace Renrafen.Logging.ExceptionLogging { }

namespace Renrafen.Tool.DBLite { }

namespace Renrafen.Tool.File.BaseUtil.CsvUtil { }

namespace Renrafen.Tool.File.BaseUtil.TxtUtil { }

namespace Renrafen.Tool.File.DB { }

namespace Renrafen.ToolBox.Common.Helper { }

namespace Renrafen.ToolBox.Common.Log { }

namespace Renrafen.ToolBox.Common.Model { }

namespace Renrafen.ToolBox.Common.Model.WaybillTemplate { }

namespace Renrafen.ToolBox.DbEntity.EnumEntity { }

namespace Renrafen.ToolBox.IControl { }

namespace Renrafen.ToolBox.Interface { }

namespace Renrafen.ToolBox.Service { }

namespace Renrafen.ToolBox.Tool.Common { }

namespace Renrafen.ToolBox.Tool.TBInterface { }

namespace Renrafen.ToolBox.Tool.TBInterface.ApiMessEntity.KingDeeERP { }

namespace Renrafen.ToolBox.Tool.ToolInterfaces { }

namespace Jalrero.API { }

namespace Renrafen.ToolBox.DataReader { }

namespace RenrafenDataUtil { }

namespace jalrero.Common { }

namespace jalrero.DbEntity { }

namespace jalrero.Controls { }

namespace Renrafen.ExportApi.Lib.Domain { }

namespace Renrafen.ExportApi.Lib.Lib.DeliveryApi { }

namespace Renrafen.ExportApi.Lib.Services { }

namespace RenrafenDataUtil.PrintService { }

namespace RenrafenDataUtil.Request { }

namespace RenrafenDataUtil.Services.CourierService { }

namespace RenrafenDataUtil.Services.CourierService.Models.Common { }

namespace RenrafenDataUtil.ShopData { }

namespace RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum { }

namespace RenrafenDataUtil.ViewEntity.CourierService.ShopeeCourier { }

namespace Renrafen.ToolBox.DbEntity.PddShop { }

namespace jalrero.Common.HttpUtil { }

namespace jalrero.Delivery.Service { }

namespace Renrafen.Sdk.Tms.Request { }

namespace Renrafen.ExpressMsg { }

namespace Renrafen.ApiClient.Request.Order { }

namespace Renrafen.ApiClient.Request.waybilllog { }

namespace Renrafen.ApiClient.Request.waybillrecord { }

namespace Renrafen.ApiClient.Response.Order { }

namespace BeltaRel.Domain.Order { }

namespace BeltaRel.cloudPrint { }

namespace BeltaRel.domain.alpha { }

namespace OBLALIA.Response.report { }

namespace OBLALIA.response.pcc.hold_super_store { }

namespace OBLALIA.Entry { }

namespace JALDATRO.Request.Order { }

namespace JALDATRO.Request.Print { }

namespace JALDATRO.Response.Order { }

namespace JALDATRO.Response.Print { }

namespace JALDATRO.Search { }

namespace Fqsdk { }

namespace Interop.CaiNiaoPrint { }

namespace RenrafenPrintExpress { }

namespace RenrafenPrintExpress.BaoWangPrintEntity { }
