// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.Tool.LogisticCompany { }

namespace Jalrero.Common { }

namespace Jalrero.OrderCommon.Common.FxBill.KindOperate { }

namespace Jalrero.OrderCommon.LogisticsLogManage { }

namespace Jalrero.OrderCommon.LogisticsTmp.Model { }

namespace Renrafen.ToolBox.DataBase.ServerUtil { }

namespace Jalrero.OrderCommon.DzmdInfo.DTO { }

namespace Renrafen.ToolBox.Orm { }
