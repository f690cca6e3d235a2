using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    //检测进度改变
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    /// <summary>
    /// 检测宝贝信息服务接口
    /// </summary>
    public interface IItemCheckMsgService : ICommonServiceBase
    {
        /// <summary>
        /// 检查宝贝的合规性并写入检测结果
        /// </summary>
        /// <param name="itemList">要检测的宝贝Id</param>
        void CheckItemAndSaveMsg(IList<int> itemList);
        /// <summary>
        /// 检查宝贝的合规性并写入检测结果(无检测状态信息)
        /// </summary>
        /// <param name="itemList">要检测的宝贝Id</param>
        void CheckItemByIdListNoProgress(IList<int> itemList);
        /// <summary>
        /// 获取任务中的宝贝Id集
        /// </summary>
        /// <param name="taskId">任务Id</param>
        /// <returns></returns>
        IList<int> GetItemIdListByTaskId(int taskId);
        /// <summary>
        /// 停止检测
        /// </summary>
        void StopCheck();
        /// <summary>
        /// 检测进度改变事件
        /// </summary>
        event CheckProgressChanged ProgressChanged;
        /// <summary>
        /// 检测完成事件
        /// </summary>
        event CheckFinished CheckFinished;
    }
}
