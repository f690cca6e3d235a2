// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Pop.IOpenApi.Response { }
namespace jalrero.Common.Tool { }
namespace jalrero.PELBETECOrderPrint.DbEntity.Enum { }
namespace jalrero.PELBETECOrderPrint.Common { }
namespace Jalrero.OrderCommon.Common.Tools { }
namespace NORDANEX.Api.Order { }
namespace NORDANEX.Api.Refund { }
namespace NORDANEX.Response.Refund { }
namespace NORDANEX.Response.Product { }
