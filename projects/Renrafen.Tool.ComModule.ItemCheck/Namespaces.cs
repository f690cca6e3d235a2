// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.ItemCheck.DbEntity { }

namespace Renrafen.ToolBox.ExceptionHandler { }

namespace Renrafen.ToolBox.ContentCheck.Model { }

namespace Renrafen.Tool.ComModule.DbEntity.Dto { }

namespace Renrafen.Tool.ComModule.Commom.Message { }

namespace Renrafen.Tool.ComModule.ItemCheck.View.CommodityDataCollection { }

namespace Renrafen.Tool.ComModule.ItemCheck.View.ProductManager.TradeService { }

namespace Renrafen.ToolBox.Message { }

namespace Renrafen.ToolBox.Entity { }

namespace Renrafen.ToolBox.IDao { }

namespace Renrafen.Tool.ComModule.ItemCheck.IControl { }

namespace Renrafen.Tool.ComModule.ItemCheck.Control { }

namespace Renrafen.ToolBox.Common.DbEntity { }

namespace Renrafen.IService { }

namespace Renrafen.ToolBox.DbEntity.Client { }

namespace Renrafen.ToolBox.Tool.Commom { }

namespace Renrafen.WinControls.GridControl { }

namespace Top.Api.Tmall { }
