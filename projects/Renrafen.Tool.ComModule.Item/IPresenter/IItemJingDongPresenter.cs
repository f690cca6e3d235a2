/*
 * Extends the shared item presenter contract with main-picture, sale-property and description
 * operations. Main-picture and sale-property data come in through the Load methods and go back out
 * through the matching Get methods as view entities.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IItemJingDongPresenter : IItemPresenter
    {
        void LoadMainPicUpdateView(MainPicJingDongViewEntity mainPicJingDongViewEntity);
        void LoadComBoxBox();
        void OnEditDesc();
        string BodyHtml { get; set; }
        void OnRemoveUselessPictures();
        void LoadSellProperty(SellPropertyJingDongViewEntity viewEntity);
        void OnClearATag();
        MainPicJingDongViewEntity GetMainPicJingDongViewEntity();
        SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity();
        void SorIdChangeLoadSellProperty(int sortId);
    }
}
