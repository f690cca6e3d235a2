// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace RenrafenCommonUtil { }
namespace Renrafen.ToolBox.Data { }
namespace jalrero.Common { }
namespace jalrero.WMOrderPrint.Common.Util { }
