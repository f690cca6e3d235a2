using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:商品图片Dao
    /// </summary>
    public interface ISpPicturesDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetList(int itemId);
        /// <summary>
        /// 更新图片状态
        /// </summary>
        void UpdateSpPic(IList<Sp_pictures> spPicList);
    }
}
