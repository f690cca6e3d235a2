// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Comm { }
namespace Renrafen.TDCommon.Entity { }
namespace Renrafen.ToolBox.Common.DbEntity { }
namespace jalrero.DbEntity { }
