// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.DbEntity.AttrRuleModel { }

namespace Renrafen.ToolBox.Win { }

namespace Renrafen.ToolBox.Tool.ServiceTool { }

namespace Renrafen.ToolBox.DbDao { }

namespace Renrafen.ToolBox.Data { }

namespace Renrafen.ToolBox.Dao { }

namespace Renrafen.Tool.Common { }

namespace Renrafen.Tool.ComModule.TransDetail.Tool { }
