// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.BaseItem.IService { }

namespace Renrafen.Tool.ComModule.Batch.IService { }

namespace Renrafen.Tool.ComModule.UploadBasemodel.Presenters { }

namespace Renrafen.Tool.ComModule.BatchBasemodel.CommonModule.CpItemPublicClasses { }

namespace Renrafen.Tool.ComModule.ItemCheck.BaseModule.Presenters { }

namespace Renrafen.Tool.ComModule.DbEntity.Export { }

namespace Renrafen.Tool.ComModule.Upload.Common { }

namespace Renrafen.ToolBox.Tool.Controls { }

namespace Renrafen.ToolBox.Interface { }

namespace Renrafen.ToolBox.API { }


namespace Renrafen.ApiClient.Core { }

namespace Kath.Intface { }

namespace Open.Paipai.Request.DTO { }

namespace RENRAFEN.Aop.Dao { }

namespace RENRAFEN.Schema.Values.Picture { }

namespace RENRAFEN.Util { }

namespace Renrafen.ApiClient.ItemUpload { }

namespace Renrafen.Controls { }

namespace Renrafen.DbEntity.Enum { }

namespace Renrafen.DbEntity.Model.ItemModel { }

namespace Renrafen.DbEntity { }

namespace Renrafen.Ixvonex.ApiClient { }

namespace Renrafen.PathUtil { }

namespace Renrafen.Taobao.Adapter.Ixvonex.Request { }

namespace Renrafen.Taobao.Adapter.Ixvonex.Response { }

namespace Renrafen.Tool.ComModule.DbEntity.Enum.UploadEnum { }

namespace Renrafen.Tool.ComModule.DbEntity.Operate { }

namespace Renrafen.Tool.ComModule.Export.Common { }

namespace Renrafen.Tool.ComModule.Export.Dao.Interface { }

namespace Renrafen.Tool.ComModule.Export.Module.Down.Action { }

namespace Renrafen.Tool.Common.Extensions { }

namespace Renrafen.Tool.Common.Tool.Common { }

namespace Renrafen.Tool.Common.Upload { }

namespace Renrafen.Tool.Dao { }

namespace Renrafen.ToolBox.Common.Enum { }

namespace Renrafen.ToolBox.IService { }

namespace Renrafen.ToolBox.ObsavelEntity { }

namespace Renrafen.ToolBox.Service { }

namespace Renrafen.ToolBox.WatcherCommon { }

namespace RenrafenCommonUtil.Fencang { }

namespace RenrafenCommonUtil { }

namespace RenrafenDataUtil.CategoryModule { }

namespace RenrafenDataUtil.PicMoveModule { }

namespace RenrafenDataUtil { }

namespace RenrafenEntity.ItemModule { }

namespace RenrafenEntity.SellerModule { }

namespace RenrafenEntity { }

namespace SKUOptions.Core.Entity { }

namespace SKUOptions { }

namespace TopSdk.Top { }

namespace com.taobao.api { }

namespace jalrero.Common { }


namespace RENRAFEN.Core { }
