// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).
namespace RenrafenDataUtil { }
namespace jalrero.Common { }
namespace jalrero.DbEntity { }
namespace jalrero.Tool { }
namespace jalrero.Controls { }
namespace jalrero.OrderCommon.PublicPrintMethod { }
namespace jalrero.OrderCommon.Common.Print.IPresenter { }
namespace jalrero.PDDOrderPrint.Common { }
namespace jalrero.PDDOrderPrint.View { }
namespace jalrero.PDDOrderPrint.IPresenter { }
namespace jalrero.JdOrderPrint.Tools { }
namespace jalrero.JdOrderPrint.View.UIModel { }
namespace jalrero.JdOrderPrint.View.KdnService { }
namespace jalrero.JdOrderPrint.View.BaiShiExpress { }
namespace Renrafen.ToolBox.Model { }
namespace Renrafen.ToolBox.OrderWindow { }
namespace Renrafen.ToolBox.Plugin { }
namespace Renrafen.ToolBox.Login { }
namespace RenrafenCommonUtil { }
namespace RenrafenCommon { }
