using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 天猫产品转换服务接口
    /// </summary>
    public interface ITmallProductConvertService : ICommonServiceBase
    {
        /// <summary>
        /// 天猫产品转换
        /// </summary>
        /// <param name="cpItemList"></param>
        void TmallProductConvert(IList<Sp_item> cpItemList);
        /// <summary>
        /// 停止转换
        /// </summary>
        void StopConvert();
        /// <summary>
        /// 转换进度改变事件
        /// </summary>
        event TmallProductConvertProgressChanged TmallProductConvertProgressChanged;
        /// <summary>
        /// 转换完成事件
        /// </summary>
        event TmallProductConvertFinished TmallProductConvertFinished;
    }
}
