// The tool's presenter interfaces (no part holds them): written from the presenters that implement them and from their callers (registers, ToolView, the views and the other presenters).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CopyTool.IPresenter
{
    /// <summary>
    /// 工具入口Presenter
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }

    /// <summary>
    /// 任务列表Presenter
    /// </summary>
    public interface ITaskListPresenter : IPresenterBase
    {
        void Start();
        void OnStartCopy();
        void OnDeleteTask(int taskId);
        void OnStartUpload(int taskId, string upStateId);
        void OnOpenHelp();
        int GetSpItemCount(int taskId);
    }

    /// <summary>
    /// 开始复制产品的主导航器
    /// </summary>
    public interface IStartCopyItemPresenter : IPresenterBase
    {
        void StartCopyItem(out int uploadTaskId);
    }

    /// <summary>
    /// 选择复制产品的来源店铺的Presenter
    /// </summary>
    public interface ISetShopPresenter : IPresenterBase
    {
        void Start();
        void OnNextStep(int fromShopId, int toShopId);
        void OnAddNewShop();
        void OnOpenHelp();
    }

    /// <summary>
    /// 刷新产品列表Presenter
    /// </summary>
    public interface IRefreshItemListPresente : IPresenterBase
    {
        void Start();
        void Stop();
    }

    /// <summary>
    /// 选择产品Presenter
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        void Start();
        void OnNextStep(IList<Sp_waitDownloadItem> list);
        void OnBaseSearch(bool excludeHistoryData, string nameOrCode);
        void OnHighSearchClick(bool excludeHistoryData, string nameOrCode);
        void OnHighSearch(string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData);
        void ClearHistory();
    }

    /// <summary>
    /// 下载产品Presenter
    /// </summary>
    public interface IDownloadPresente : IPresenterBase
    {
        void Start();
        void Stop();
    }

    /// <summary>
    /// 类目识别Presenter
    /// </summary>
    public interface ITransSortPresente : IPresenterBase
    {
        void Start(int taskDownloadID);
        void Stop();
    }

    /// <summary>
    /// 类目识别成功率统计Presenter
    /// </summary>
    public interface ITransSortResultPresente : IPresenterBase
    {
        void ShowTransSortResultByIsNoTransEnd();
        void ShowTransSortResult();
        void OnNextStep();
        void Stop();
    }

    /// <summary>
    /// 终端、类目、属性上传页面Presenter
    /// </summary>
    public interface ITransDetaiPresente : IPresenterBase
    {
        void Start();
        void Stop();
    }

    /// <summary>
    /// 复制完成Presenter
    /// </summary>
    public interface ICopyFinishedPresenter : IPresenterBase
    {
        void Start(int totalCount, int successCount);
        void UpdateNow();
        void UpdateLate();
    }
}
