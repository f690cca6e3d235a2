/*
 * Declares the presenter for a task's Cp_item products. Start takes an Sp_task, QueryTmallProduct
 * filters by an int completeState, and its lookups, deletes and edits have matching signatures on
 * IShowTmallProductListDao. It also exposes the list UserControl and a ShowMsg call that takes a
 * message and a title.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IShowTmallProductListPresenter : ICommonPresenterBase
    {
        void Start(Sp_task spTask);
        UserControl DisplayView
        {
            get;
        }

        void MofifyProductProperty(IList<int> itemIdList, int selectItemId);

        void OnDeleteProduct(IList<int> IdList);

        /// <summary>
        /// Takes Cp_item entities rather than ids, plus a checkAll flag, where OnItemCheck on the
        /// item-list presenter takes ids.
        /// </summary>
        void OnProductCheck(IList<Cp_item> cpItemList, bool checkAll);
        IList<ViewEntity.ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList);
        IList<Cp_item> GetCpItemListByIdList(IList<int> ids);
        
        void QueryTmallProduct(int completeState);

        void ShowTmallProductResult(Sp_task spTask);

        IList<Cp_item> GetCpItemList(int taskId);
        Sp_item GetSpItemById(int id);
        void ModifySpItem(Sp_item item);

        void DeleteTmallProduct(int taskId);

        IList<Sp_item> GetItemList(int taskId);

        void LoadBatchEditTmallProductView(IList<int> IdList);

        IList<Cp_item> GetFailCpItemList(int taskId);
        void ShowMsg(string msg, string title);
    }
}
