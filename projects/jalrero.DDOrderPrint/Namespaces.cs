// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.Tool { }
namespace jalrero.Tool.PrinterTool { }
namespace RenrafenCommonUtil { }
namespace jalrero.DDOrderPrint.Service.Business { }
namespace jalrero.DDOrderPrint.IPresenter { }
namespace Jalrero.Api.Requests { }
namespace Jalrero.Api.Responses.Waybill { }
namespace Jalrero.ApiClient.Request.Waybill { }
namespace Renrafen.ApiClient.Response.Waybill { }
namespace Renrafen.ApiClient.Request.Waybill { }
