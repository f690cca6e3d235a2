// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace RenrafenCommonUtil { }
namespace RenrafenCommonUtil.Data { }
namespace WIDAO { }
namespace Pop.Domain { }
namespace jalrero.Common { }
namespace jalrero.Tool { }
namespace Renrafen.ToolBox.Operation { }
namespace TaltaRen.Domain.Common { }
namespace TaltaRen.Domain.Shop { }
namespace TaltaRen.Services { }
namespace jalrero.DbEntity { }
