using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 宝贝卖淘宝点批量编辑
    /// </summary>
    public interface IAuctionPointTaobaoPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="listItems">宝贝集合</param>
        void SaveAuctionPoint(IList<Sp_item> listItems);
    }
}
