/*
 * Declares a batch contract that saves one string value for a list of item ids.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface ITicketTaobaoService : ICommonServiceBase
    {
        void Save(IList<int> itemIds, string editValue);
    }
}
