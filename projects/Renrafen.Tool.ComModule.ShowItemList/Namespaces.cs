// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.View { }

namespace Renrafen.Tool.ComModule.ShowItemList.EntityHelper { }

namespace RenrafenCommonUtil { }

namespace RenrafenDataUtil { }

namespace Taobao.Top.Api.Util { }

namespace Renrafen.DataAccessUtil.SqlServer { }

namespace Renrafen.ToolBox.Tool.View { }
