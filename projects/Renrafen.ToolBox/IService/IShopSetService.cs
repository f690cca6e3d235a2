/*
 * Declares shop list operations: all systems, or those with given ids, as beans with images, the
 * shops as view entities, and delete by id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    internal interface IShopSetService : IServiceBase
    {
        IList<BeanWithImg> GetSysList();

        IList<BeanWithImg> GetSysListBySys(int[] sysIds);

        IList<ShopViewEntity> GetShops();

        void DelShop(int shopId);
    }
}
