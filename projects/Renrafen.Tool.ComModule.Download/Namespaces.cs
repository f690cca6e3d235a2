// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.ToolBox.Reflect { }

namespace Renrafen.ToolBox.Reflect.RegisterView { }

namespace Renrafen.Tool.Tool { }

// the 1688 detail download's imports (DalreTro.Api.*, Ixvonex.Api's Param/Result, its view and cache namespaces, and the alias MyAttr)
namespace DalreTro.Api.Request { }

namespace DalreTro.Api.Response { }

namespace DalreTro.Api.EntDomain { }

namespace DalreTro.Api.EntResponse { }

namespace DalreTro.Api.EntRequest { }

namespace DalreTro.Api.Message.Protocol { }

namespace Ixvonex.Api.Request.Param { }

namespace Ixvonex.Api.Response.Result { }

namespace Renrafen.Tool.ComModule.Download.ViewUI { }

namespace Renrafen.Tool.ComModule.DbEntity.Cache { }

namespace Renrafen.Control.AttributeExt { }
