/*
 * Loads a Cp_item by id, updates Cp_items passed as a List, and reads and saves spec and
 * sale-property lists per cpItemId, matching the three list methods of IProductTmallPresenter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IProductTmallService : ICommonServiceBase
    {
        Cp_item GetCpItemById(int id);
        void UpdateCpItem(List<Cp_item> list);
        IList<Cp_Spec> getCpSpecListByCpId(int cpItemId);
        IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId);
        void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId);
    }
}
