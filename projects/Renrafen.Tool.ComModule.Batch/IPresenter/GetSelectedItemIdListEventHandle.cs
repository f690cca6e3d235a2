using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 获取已选择的宝贝Id集合
    /// </summary>
    /// <returns>宝贝Id集合</returns>
    public delegate IList<int> GetSelectedItemIdListEventHandle();
}
