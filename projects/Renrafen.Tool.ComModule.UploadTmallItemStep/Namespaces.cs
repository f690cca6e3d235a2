// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Entity { }
namespace Renrafen.ToolBox.DbService { }
namespace Renrafen.Tool.ComModule.Upload.Common { }
namespace Renrafen.Tool.ComModule.ShowItemList.Common { }
namespace Renrafen.ToolBox.Engine { }
namespace Renrafen.DbEntity { }
namespace RenrafenCommonUtil { }
