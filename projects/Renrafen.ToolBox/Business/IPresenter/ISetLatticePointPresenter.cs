/*
 * Presenter contract for the lattice point settings view: it starts the view, loads branch rows
 * for a cp code, and submits a list of rows.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.IPresenter
{
    /// <summary>
    /// 设置界面业务接口
    /// </summary>
    interface ISetLatticePointPresenter : IPresenterBase
    {
        void Start();
        /// <summary>
        /// The submit call returns a string result rather than a bool.
        /// </summary>
        string SettlementApiInvoke(IList<LatticePointViewEntity> entityList);
        IList<LatticePointViewEntity> GetBranchData(string cpCode);
    }
}
