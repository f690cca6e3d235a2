/*
 * Base contract for the platform item presenters. A presenter is started with a Sys_shop, exposes
 * its editor as a UserControl, fills it from an item id and updates by sort id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IItemPresenter : ICommonPresenterBase
    {
        void Start(Sys_shop sys_shop, bool isMAKEPACKAGE);
        void Start(Sys_shop sys_shop, bool isMAKEPACKAGE,bool isCS);

        UserControl ItemView { get; }

        void FillView(int itemId);
        bool Update(int sortid);
        void ShowTab(TabPageTypeEnum tabPageType);
    }
}
