using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Collections;
using Renrafen.Tool.ComModule.Item.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// Ixvonex sale-info panel. It holds a settable reference to the Ixvonex property presenter.
    /// </summary>
    public interface ISellInfoIxvonexPresenter : ICommonPresenterBase
    {
        UserControl SellInfoIxvonexView { get; }
        ISellInfoIxvonexView SellInfoIxvonexViewPage { get; set; }
        IPropertyIxvonexPresenter PropertyIxvonexPresenter { get; set; }
        /// <summary>
        /// Takes the dictionary shape returned by IPropertyIxvonexPresenter.GetSelectedProSpefic.
        /// </summary>
        void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic);
        void SaveCurrentInfo();
        void InitIxvonexInfo(BaseInfoIxvonexViewEntity viewEntity, IList<Sp_sellProperty> spSellPropertyList, int itemId);
        void ChangeLabelText(string labelText);

        Sp_ixvonexItem GetSpIxvonexItem();

        /// <summary>
        /// Returns a bool, like IPropertyIxvonexPresenter.Check.
        /// </summary>
        bool Check();

        IList<Sp_sellProperty> GetSellPropertyList();
    }
}
