using System.Collections.Generic;

namespace jalrero.BatchDelete.IPresenter
{
    /// <summary>
    /// 批量删除商品Presenter接口
    /// </summary>
    public interface IDeleteItemPresenter
    {
        /// <summary>
        /// 开始删除并显示进度框
        /// </summary>
        /// <param name="selectDeleteItemPresenter">选择删除商品的Presenter（删除一个商品后从其列表中去掉）</param>
        /// <param name="onlinekeys">商品线上编码集合</param>
        void Start(ISelectDeleteItemPresenter selectDeleteItemPresenter, IList<string> onlinekeys);

        /// <summary>
        /// 停止删除
        /// </summary>
        void Stop();
    }
}
