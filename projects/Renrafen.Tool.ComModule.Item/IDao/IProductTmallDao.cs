using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for the Tmall mapping tables. Cp_item rows are keyed by their own ID. Spec and
    /// sell-property rows are read and saved by that Cp_item ID. saveSpecListAndCpSellPro takes
    /// both lists in one call, for a single mapping item.
    /// </summary>
    public interface IProductTmallDao : ICommonDaoBase
    {
        /// <summary>
        /// 得到Cp_item对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Cp_item GetCpItemById(int id);

        /// <summary>
        /// 保存Cp_item
        /// </summary>
        /// <param name="list"></param>
        void UpdateCpItem(List<Cp_item> list);

        /// <summary>
        /// 根据天猫映射表查出cp_spec
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        IList<Cp_Spec> getCpSpecListByCpId(int cpItemId);

        /// <summary>
        /// 根据天猫映射表查出cp_sellpro
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId);

        /// <summary>
        /// 保存cpSpecList和cpSellProList
        /// </summary>
        /// <param name="specList"></param>
        /// <param name="cpSellProList"></param>
        /// <param name="cpItemId"></param>
        void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId);
    }
}
