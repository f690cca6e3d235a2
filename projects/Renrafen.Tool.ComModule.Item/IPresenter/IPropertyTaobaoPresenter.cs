/*
 * Contract for a property panel exposed as a UserControl. It raises sort-change events, looks up
 * child properties and default values, exchanges its state as a PropertyTaobaoViewEntity and
 * answers shop-based queries such as brand lists.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IPropertyTaobaoPresenter : ICommonPresenterBase
    {
        UserControl PropertyTaobaoView { get; }
        void OnChangeSysSort(int sortId);
        event ChangeSysSortEventHandler ChangeSysSort;
        event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        void OnSelectSort();
        void OnShowSysSort(int sortId);
        /// <summary>
        /// Unlike the Paipai panel's lookup, this one takes an extra isTmall flag.
        /// </summary>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue, bool isTmall);
        string GetDefaultValue(int sortId, string propertyId, string value);

        PropertyTaobaoViewEntity GetPropertyViewEntity();
        void LoadProperty(PropertyTaobaoViewEntity viewEntity);

        void Check();

        bool GetTaobaoShopType(int shopId);
        string GetPropertyName(int id);
        IList<Cp_Brand> GetbrandByShopId(int shopId);
        void SetShopId(int shopId);
    }
}
