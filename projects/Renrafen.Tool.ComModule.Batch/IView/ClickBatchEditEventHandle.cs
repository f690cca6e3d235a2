/*
 * Declares a handler signature that takes one BatchEditViewEntity and returns nothing.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public delegate void ClickBatchEditEventHandle(BatchEditViewEntity viewEntity);
}
