// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Pop.Api { }
namespace jalrero.Common { }
namespace jalrero.ELMDDOrderPrint.DbEntity.Enum { }
namespace jalrero.ELMDDOrderPrint.Common.Extension { }
namespace jalrero.ELMDDOrderPrint.DbEntity.XsdDataSet { }
namespace jalrero.ELMDDOrderPrint.View { }
namespace Renrafen.ToolBox.Tool.ToolData { }
namespace Renrafen.ToolBox.PublicVar { }
namespace Renrafen.HC.Data { }
namespace Renrafen.ToolBox.Data { }
