using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:新增天猫类商品接口
    /// </summary>
    public interface IAddTmallInfosDao : ICommonDaoBase
    {
        /// <summary>
        /// 上传宝贝主体
        /// </summary>
        /// <returns></returns>
        string UpLoadTmallProduct(List<int> cpItemIdList);
    }
}
