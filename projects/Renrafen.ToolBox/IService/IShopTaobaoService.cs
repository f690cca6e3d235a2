/*
 * Extends IShopService with one method that takes a string-to-string dictionary.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    internal interface IShopTaobaoService : IShopService
    {
        void UpdateAutoToService(IDictionary<string, string> AutoDic);
    }
}
