// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.Common { }
namespace jalrero.DbEntity { }
namespace JalreroCommon { }
namespace Renrafen.DbEntity { }
namespace Renrafen.DataBase { }
namespace Renrafen.ToolBox.DbEntity.Tool { }
namespace Renrafen.ToolBox.DbEntity.QueryObject { }
namespace Renrafen.ToolBox.Tool.Taobao { }
namespace Renrafen.ToolBox.Tool.ToolMoudle.InterfaceSdk.Logistics { }
namespace Jalrero.OrderCommon.ODIConfig { }
