using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 保存结束后调用的代理方法
    /// </summary>
    /// <param name="batchEditType">批量修改类型</param>
    public delegate void SaveEndEventHandle(BatchEditTypeEnum batchEditType);
}
