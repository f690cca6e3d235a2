using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopPDDCJDDService 所实现的成员）
    /// </summary>
    interface IShopPDDCJDDService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {
        IList<DateTime> orderByStartTime(IList<DateTime> dateTimeList);
    }
}
