/*
 * Data-access contract for the duplicate check: it yields a task's items needing a check, then
 * answers for one item whether it already exists in the shop.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface IItemRepeatedCheckBarDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId);
        bool ItemIsExistInShop(CheckRepeatSpitemViewEntity needCheckRepeatSpitem);
    }
}
