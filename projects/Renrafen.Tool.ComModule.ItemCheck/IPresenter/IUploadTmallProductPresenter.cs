using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IPresenter
{
    //天猫产品上传完成
    public delegate void UploadTmallProductFinished(string resultMsg);
    /// <summary>
    /// 宝贝上传呈示器接口
    /// </summary>
    public interface IUploadTmallProductBarPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 上传天猫产品
        /// </summary>
        /// <param name="cpItemList"></param>
        void TmallProductUpload(IList<Cp_item> cpItemList);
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
        /// 产品上传完成
        /// </summary>
        event UploadTmallProductFinished UploadTmallProductFinished;
        
    }
}
