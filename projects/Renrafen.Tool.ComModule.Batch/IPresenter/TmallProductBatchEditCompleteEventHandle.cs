using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 批量编辑商品保存成功后供外窗体调用的代理
    /// </summary>  
    /// <param name="modifyItemIdList">修改商品id集合</param> 
    public delegate void TmallProductBatchEditCompleteEventHandle(IList<int> modifyItemIdList);
}
