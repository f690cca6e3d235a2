using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Second step: search the shop's items and choose which ones to download for editing.
    /// </summary>
    public interface ISecondStepSelectEditItemPresenter: IPresenterBase
    {
        /// <summary>
        /// Opens the step with its search view.
        /// </summary>
        void Start();

        /// <summary>
        /// 基本查询
        /// </summary>
        /// <param name="itemNameOrCode"></param>
        /// <param name="excludeHistoryData"></param>
        void OnBaseSearch(string itemNameOrCode, bool excludeHistoryData);

        /// <summary>
        /// 清空历史数据
        /// </summary>
        void ClearHistoryData();

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="itemNameOrCode"></param>
        /// <param name="state"></param>
        /// <param name="shopSortIds"></param>
        /// <param name="sysSortId"></param>
        /// <param name="excludeHistoryData"></param>
        void OnHighSearch(string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData);

        /// <summary>
        /// 高级查询按钮被点击了
        /// </summary>
        /// <param name="excludeHistoryData"></param>
        /// <param name="nameOrCode"></param>
        void OnHighSearchClick(bool excludeHistoryData, string nameOrCode);

        /// <summary>
        /// 保存距确定
        /// </summary>
        /// <param name="listWaitDownLoadItem"></param>
        void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem);

        /// <summary>
        /// 回到首页
        /// </summary>
        void GoHomePage();
    }
}
