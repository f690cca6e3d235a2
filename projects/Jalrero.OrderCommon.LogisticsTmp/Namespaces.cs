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

namespace DalreTro.Domain { }

namespace jalrero.Common.Cryptography { }

namespace jalrero.Common { }

namespace Cainiao.CPNO { }

namespace OblaLia.Model { }

namespace OblaLia.Ms.Requests { }

namespace OblaLia.Ms.Requests.RequestModel { }

namespace TopSdk.Request { }

namespace PicksDistributionLib { }

namespace RenrafenCommonUtil { }

namespace Jalrero.OrderCommon.Common.ApiPublicInterface { }

namespace Jalrero.OrderCommon.Common.IDao { }

namespace Jalrero.OrderCommon.Common.CommonFunction { }

namespace Jalrero.OrderCommon.Common.IPresenter { }
