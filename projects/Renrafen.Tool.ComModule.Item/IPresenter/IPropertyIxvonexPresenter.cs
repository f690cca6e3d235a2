using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// Ixvonex property panel. Besides the UserControl, it exposes its view as a settable
    /// IPropertyIxvonexView.
    /// </summary>
    public interface IPropertyIxvonexPresenter : ICommonPresenterBase
    {
        UserControl PropertyIxvonexView { get; }
        IPropertyIxvonexView PropertyIxvonexViewPage { get; set; }
        void OnChangeSysSort(int sortId);
        event ChangeSysSortEventHandler ChangeSysSort;
        event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        void OnSelectSort();
        void OnShowSysSort(int sortId);
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        string GetDefaultValue(int sortId, string propertyId, string value);
        PropertyIxvonexViewEntity GetPropertyViewEntity();
        void LoadProperty(IList<Sp_property> SpPropertyList);

        /// <summary>
        /// Returns string keys, each with a list of strings. This is the same shape that
        /// ISellInfoIxvonexPresenter.LoadSpecificCountInfo takes.
        /// </summary>
        Dictionary<string, List<string>> GetSelectedProSpefic();
        void InitIxvonexInfo(BaseInfoIxvonexViewEntity viewEntity);
        /// <summary>
        /// Returns a bool, unlike the void Check on the Paipai and Taobao property panels.
        /// </summary>
        bool Check();
        void InitProertyAndSellPropertyInfo(BaseInfoIxvonexViewEntity viewEntity);
        void ChangeLabelText(string labelText);
        BaseInfoIxvonexViewEntity GetBaseInfoIxvonexViewEntity();

        IList<Sp_property> GetPropertyList(int itemId);

        void LoadAliItem(Sp_ixvonexItem ixvonexItem);

        Sp_ixvonexItem GetSpIxvonexItem();

        /// <summary>
        /// Returns the sort id as a string, unlike the int sort ids taken elsewhere.
        /// </summary>
        string getSortId();
    }
}
