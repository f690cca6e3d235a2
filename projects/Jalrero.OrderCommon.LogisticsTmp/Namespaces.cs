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

namespace PDD_Lib.Request { }

namespace PDD_Lib.Response { }

namespace DalreTro.Request.CaiNiaoCloudprint { }

namespace DalreTro.Response.CaiNiaoCloudprint { }

namespace DalreTro.Sdk.Internal.Core.Converters.JsonConverter { }

namespace Renrafen.ToolBox.Definition { }

namespace Renrafen.ToolBox.QueryEntity { }

namespace Renrafen.ToolBox.Forms { }

namespace Renrafen.ApiUtil { }

namespace TopSdk.Response { }

namespace BeltaRel2.Request { }

namespace BeltaRel2.Response { }

namespace KSSDK.Api.Request { }

namespace KSSDK.Api.Response { }

namespace TaoBao.Response { }

namespace ToolBox.Definition { }

namespace Jalrero.OrderCommon.LogisticsTmp.Definition.Internal { }

namespace Jalrero.OrderCommon.Common.Common { }

namespace Jalrero.OrderCommon.BLL { }

namespace Jalrero.OrderCommon.DzmdInfo.ApiBLL { }

namespace Jalrero.OrderCommon.LogisticsTmp.BLL { }

namespace Jalrero.OrderCommon.LogisticsTmp.BLLFactory { }

namespace RenrafenDataUtil { }

namespace Renrafen.ToolBox.Common.DAL { }

namespace Renrafen.ToolBox.Common.Entities { }

namespace Renrafen.ToolBox.Common.BLLFactory { }

namespace Jalrero.OrderCommon.CloudPrint.BLL { }

namespace Jalrero.OrderCommon.Common.Provide { }

namespace Cainiao.PrintTool.WindowDll { }

namespace Cainiao.PrintTool.WindowDll.DotNet2 { }

namespace Jalrero.OrderCommon.LogisticsTmp.IData { }

namespace Jalrero.Common.WinformCommon { }

namespace Jalrero.OrderCommon.ElectricSurfaceSheet.SF { }
