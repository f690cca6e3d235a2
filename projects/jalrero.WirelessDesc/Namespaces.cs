// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.Common { }

namespace Renrafen.ToolBox.HttpProxy { }

namespace Renrafen.Tool.ComModule.DbFactory { }

namespace jalrero.ComModule.Export { }

namespace jalrero.Tool { }

namespace jalrero.Tool.Common { }

namespace jalrero.ComModule.Export.View { }
