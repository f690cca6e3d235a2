/*
 * Contract for a presenter that opens items by integer id for editing, or creates one for a shop,
 * and reports finished edits as an id list through ItemEditComplete.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public delegate void ItemEditCompleteEventHandle(IList<int> modifyItemIdList);

	public interface IItemFormPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// Error messages come keyed by item id, and selectItemId picks which item in the list is
        /// shown first.
        /// </summary>
        void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int selectItemId, bool isMAKEPACKAGE);
        void ModifyItem(int itemId);
        void CreateItem(int shopId);
        void OnSaveItem(bool moveNext);
        void OnClose();
        void OnViewNext();
        void OnViewLast();
        void ShowTab(TabPageTypeEnum tabPageType);
        event ItemEditCompleteEventHandle ItemEditComplete;
    }
}
