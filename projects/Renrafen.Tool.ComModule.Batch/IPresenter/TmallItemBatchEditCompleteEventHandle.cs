using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 批量编辑宝贝保存成功后供外窗体调用的代理
    /// </summary>
    /// <param name="modifyItemIdList">修改宝贝id集合</param> 
    public delegate void TmallItemBatchEditCompleteEventHandle(IList<int> modifyItemIdList);
}
