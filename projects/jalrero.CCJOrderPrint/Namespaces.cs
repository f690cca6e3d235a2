// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.CCJOrderPrint.Common.Bases.Service { }
namespace Renrafen.ToolBox.Comm { }
namespace Pop { }
namespace CcjSdk.BizCommon { }
namespace CcjSdk.BizCommon.Model { }
namespace CcjSdk.Services.BaseCommon { }
namespace Jalrero.OrderCommon.CaiNiao.HelpService { }
namespace Jalrero.OrderCommon.Common.HelpService { }
namespace Jalrero.OrderCommon.Common.Service { }
namespace Jalrero.OrderCommon.DzmdInfo.Enum { }
namespace Jalrero.OrderCommon.DzmdInfo.Enum.Cainiao { }
namespace Jalrero.OrderCommon.IService { }
namespace Pop.Mark.Render { }
namespace Renrafen.ApiClient.Response.Item { }
namespace Renrafen.ApiClient.Response.Order { }
namespace Renrafen.ToolBox.Biz.Biz { }
namespace jalrero.CCJOrderPrint.Entity { }
namespace jalrero.Common { }
namespace jalrero.Common.DbEntity { }
namespace jalrero.CommonService.Print { }
namespace jalrero.Tool { }
