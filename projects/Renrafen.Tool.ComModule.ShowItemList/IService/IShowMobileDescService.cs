/*
 * Declares a service contract that turns a list of integer item ids into a list of
 * MobileDescViewEntity objects.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public interface IShowMobileDescService : ICommonServiceBase, IServiceBase
    {
        List<MobileDescViewEntity> GetMobileDescViewEntityList(List<int> itemIdList);
    }
}
