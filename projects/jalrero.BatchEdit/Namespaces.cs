// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.ToolBox.Tool.ToolExtend { }

namespace Renrafen.ToolBox.Tool.ToolClient { }

namespace Renrafen.ToolBox.Tool.ToolScript { }

namespace jalrero.Tool { }

namespace jalrero.Tool.DbEntity { }

namespace jalrero.ComModule.DbEntity { }

namespace jalrero.ComModule.Commom { }

namespace jalrero.BatchEdit.IDao.DaoEntityView { }

namespace jalrero.BatchEdit.DbEntity.Bean { }

namespace Pop { }

namespace Renrafen.Tool.ComModule.Batch.Common { }

namespace Open.Paipai.Request.DTO { }
