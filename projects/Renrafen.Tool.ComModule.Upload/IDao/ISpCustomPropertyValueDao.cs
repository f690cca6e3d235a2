using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:自定义属性值Dao
    /// </summary>
    public interface ISpCustomPropertyValueDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取分类属性值列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetEntityListByItemId(int itemId);
        
    }
}
