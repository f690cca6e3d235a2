using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:销售属性
    /// </summary>
    public interface ISpSellPropertyDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取销售属性表列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetListByItemId(int itemId);
    }
}
