/*
 * Extends IShopPresenter with three parameterless actions.
 */
namespace Renrafen.ToolBox.IPresenter
{
    internal  interface IShopAmazonPresenter : IShopPresenter
    {
        void OnManualGetApi();

        void OnRegister();

        void OnFindPwd();

    }
}
