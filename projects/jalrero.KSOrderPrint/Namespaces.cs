// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.Tool { }
namespace jalrero.Common { }
namespace jalrero.DbEntity { }
namespace jalrero.Controls { }
namespace jalrero.OrderCommon.Common { }
namespace jalrero.OrderCommon.Common.PublicControl { }
namespace jalrero.KSOrderPrint.View.Properties { }
namespace Renrafen.ToolBox.Interface { }
namespace jalrero.KSOrderPrint.Tool { }
namespace jalrero.KSOrderPrint.Common.Throttle { }
namespace jalrero.KSOrderPrint.Common.MarketShopAnglicize { }
namespace Renrafen.BaseDataUtil.UpLoad { }
namespace Renrafen.BaseDataUtil.Download { }
