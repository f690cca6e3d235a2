// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.DataDal.Hql { }

namespace Renrafen.Tool.ComModule.Item.DbEntity { }

namespace Renrafen.ToolBox.Component.Message { }

namespace Renrafen.Tool.ComModule.Item.Dao.ByBaoBei { }

namespace Renrafen.Tool.ComModule.Item.Service.ByBaobei { }

namespace Renrafen.Check.Business { }

namespace Renrafen.ToolBox.Tool.ToolFrame { }

namespace Renrafen.Common { }

namespace Renrafen.Entity { }

namespace Renrafen.Model.Ixvonex { }

namespace Renrafen.Model.Taobao { }

namespace Renrafen.Service.Ixvonex { }

namespace Renrafen.ToolBox.Entity.Item { }

namespace Renrafen.Tool.ComModule.Item.Entity { }

namespace Renrafen.Tool.ComModule.Item.Model { }

namespace Renrafen.ToolBox.Tool.ToolEntity { }

namespace Renrafen.Tool.ComModule.Item.Interact { }

namespace Renrafen.ToolBox.Base { }

namespace jalrero.ComModule.Common { }

namespace NetShop.Client { }

namespace NetShop.Client.Item.Controls { }

namespace jalrero.ComModule.DbEntity { }

namespace jalrero.ComModule.Item.CommUtils { }

namespace jalrero.Controls.TztControls { }

namespace jalrero.DbEntity { }

namespace RenrafenCommonUtil { }
