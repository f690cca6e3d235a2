using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// 表现层:删除商品选择进度条
    /// </summary>
    internal interface IDeleteProgressBarPresent : ICommonPresenterBase
    {
        /// <summary>
        /// 删除商品表现层
        /// </summary>
        void Start(IUploadResultPresenter uploadResultPresent, IList<int> itemIds);

        /// <summary>
        /// 停止
        /// </summary>
        void Stop();
    }
}
