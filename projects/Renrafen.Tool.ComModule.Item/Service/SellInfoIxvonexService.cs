/*
 * Declares a service class with no members of its own, deriving from CommonBaseService and
 * implementing ISellInfoIxvonexService.
 */
using Renrafen.Common;
using Renrafen.ToolBox.Entity.Item;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.CommonUtil;
using Renrafen.Entity;
using Renrafen.Model.Ixvonex;

namespace Renrafen.Tool.ComModule.Item.Service
{
    public class SellInfoIxvonexService : CommonBaseService, ISellInfoIxvonexService
    {
    }
}
