// Namespaces of the order modules Jalrero.OrderCommon.DzmdInfo and .LogisticsTmp, which are being built elsewhere: declared empty here until they
// are merged, so that files that only import them build; files that take types from them stay out (see the csproj). Delete this file after the merge.

namespace Jalrero.OrderCommon.DzmdInfo { }
namespace Jalrero.OrderCommon.DzmdInfo.Dao { }
namespace Jalrero.OrderCommon.DzmdInfo.IPresenter { }
namespace Jalrero.OrderCommon.DzmdInfo.IService { }
namespace Jalrero.OrderCommon.DzmdInfo.Service { }
namespace Jalrero.OrderCommon.DzmdInfo.Common { }
namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity { }
namespace Jalrero.OrderCommon.DzmdInfo.Common.DzmdPrintEntity { }
namespace Jalrero.OrderCommon.DzmdInfo.Common.DzmdEntity { }
namespace Jalrero.OrderCommon.LogisticsTmp { }
namespace Jalrero.OrderCommon.LogisticsTmp.Dao { }
namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter { }
namespace Jalrero.OrderCommon.LogisticsTmp.IService { }
namespace Jalrero.OrderCommon.LogisticsTmp.DbEntity { }
namespace Jalrero.OrderCommon.LogisticsTmp.View { }
namespace Jalrero.OrderCommon.LogisticsTmp.Special { }
namespace Jalrero.OrderCommon.LogisticsTmp.SmsTmp.Entity { }
namespace Jalrero.OrderCommon.LogisticsTmp.Common { }
namespace Jalrero.OrderCommon.LogisticsTmp.AppServices { }
