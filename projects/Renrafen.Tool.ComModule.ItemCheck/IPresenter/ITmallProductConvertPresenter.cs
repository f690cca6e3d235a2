using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ItemCheck.IPresenter
{
    //天猫产品转换完成
    public delegate void TmallProductConvertFinished(IList<Sp_item> cpItemList);
    /// <summary>
    /// 天猫产品转换呈示器
    /// </summary>
    public interface ITmallProductConvertPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 天猫产品转换
        /// </summary>
        /// <param name="spItemList"></param>
        void TmallProductConvert(IList<Sp_item> spItemList);
        /// <summary>
        /// 停止操作
        /// </summary>
        void Stop();
        /// <summary>
        /// 资源对象的释放
        /// </summary>
        void Dispose();
        /// <summary>
        /// 显示视图
        /// </summary>
        UserControl DisplayView { get; }
        /// <summary>
        /// 转换完成事件
        /// </summary>
        event TmallProductConvertFinished TmallConvertFinished;
    }
}
