using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IPresenter
{
    //宝贝检测完成
    public delegate void CheckFinished(IList<int> IdList);
    /// <summary>
    /// 宝贝检测呈示器接口
    /// </summary>
    public interface IItemCheckPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 宝贝检测
        /// </summary>
        /// <param name="IdList"></param>
        void CheckItemByIdList(IList<int> IdList);
        /// <summary>
        /// 没有进度条的宝贝检测
        /// </summary>
        /// <param name="IdList"></param>
        void CheckItemByIdListNoProgress(IList<int> IdList);
        /// <summary>
        /// 任务宝贝检测
        /// </summary>
        /// <param name="taskId"></param>
        void Start(int taskId);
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
        /// 宝贝检测完成
        /// </summary>
        event CheckFinished CheckFinished;
        
    }
}
