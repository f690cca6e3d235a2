/*
 * Contract for a sale-property panel exposed as a UserControl. ShowView loads a
 * SellPropertyJingDongViewEntity, the Get method returns one, and GetColorProList returns
 * ProNameValue entries.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ISellPropertyJingDongPresenter : ICommonPresenterBase
    {
        UserControl SellPropertyJingDongControl { get; }
        void ShowView(SellPropertyJingDongViewEntity viewEntity);
        IList<ProNameValue> GetColorProList();
        SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity();
    }
}
