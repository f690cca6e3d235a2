/*
 * Extends IShopPresenter with one method that takes a string-to-string dictionary.
 */
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IShopTaobaoPresenter : IShopPresenter
    {
        void UpdateAutoToService(IDictionary<string, string> AutoDic);
    }
}
