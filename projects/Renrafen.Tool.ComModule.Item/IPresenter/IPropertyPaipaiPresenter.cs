/*
 * Contract for a property panel exposed as a UserControl. It raises ChangeSysSort and
 * SelectShopSortCompleted, looks up child properties and default values as strings, and exchanges
 * its state as a PropertyPaipaiViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IPropertyPaipaiPresenter : ICommonPresenterBase
    {
        UserControl PropertyPaipaiView { get; }
        void OnChangeSysSort(int sortId);
        event ChangeSysSortEventHandler ChangeSysSort;
        event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        void OnSelectSort();
        void OnShowSysSort(int sortId);
        /// <summary>
        /// The child lookup is keyed by sort id, parent property id and parent value, all passed
        /// together.
        /// </summary>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        string GetDefaultValue(int sortId, string propertyId, string value);

        PropertyPaipaiViewEntity GetPropertyViewEntity();
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);

        /// <summary>
        /// Returns nothing, so the caller gets no bool result, unlike with the Ixvonex Check.
        /// </summary>
        void Check();
    }
}
