// Namespaces that this tool's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Ixvonex.Response { }
namespace Jalrero.OrderCommon.Common.DbService { }
namespace Jalrero.OrderCommon.Common.KdService { }
namespace Jalrero.OrderCommon.Common.Net { }
namespace Jalrero.Tool { }
namespace KD.Platform.Api.Domain { }
namespace KD.Platform.Api.Request { }
namespace KD.Platform.Api.Response { }
namespace KDSDK { }
namespace KDSDK.Api.Request { }
namespace KDSDK.Api.Response { }
namespace KDSDK.Response { }
namespace Pop { }
namespace Renrafen.ApiClient.IxvonexCaiGouApi { }
namespace Renrafen.ApiClient.IxvonexCaiGouStdApi { }
namespace Renrafen.ToolBox.Common.Authorization { }
namespace Renrafen.ToolBox.FrameDao { }
namespace Renrafen.ToolBox.Tool.SdKdata { }
namespace Renrafen.ToolBox.Tool.Win32 { }
namespace Renrafen.ToolBox.Ui { }
namespace Renrafen.WindowsLib { }
namespace TopSdk { }
namespace TopSdk.Request { }
namespace TopSdk.Response { }
namespace jalrero.Common { }
namespace jalrero.DDDDOrderPrint.Common.DownloadResult { }
namespace jalrero.DDDDOrderPrint.Common.TK { }
namespace jalrero.DDDDOrderPrint.DbEntity.KDOm { }
namespace jalrero.DbEntity { }
namespace jalrero.Tool { }
