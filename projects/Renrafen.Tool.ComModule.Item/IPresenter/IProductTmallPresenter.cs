/*
 * Contract for a presenter that edits Cp_item products from a list of ids, steps through them with
 * next and previous, and reports edited ids through ItemEditComplete. Spec and sale-property lists
 * are read per cpItemId and saved back together.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public delegate void TmallProductEditCompleteEventHandle(IList<int> modifyItemIdList);
    public interface IProductTmallPresenter : ICommonPresenterBase
    {
        void InitializeProductProperty(IList<int> itemIdList, int selectItemId, bool moveNext);
        void OnSelectSort();
        void Save(bool moveNext, Cp_item cpItem);

        void OnViewNext();
        void OnViewLast();

        IList<Cp_Spec> getCpSpecListByCpId(int cpItemId);
        IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId);
        void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId);
        event TmallProductEditCompleteEventHandle ItemEditComplete;
    }
}
