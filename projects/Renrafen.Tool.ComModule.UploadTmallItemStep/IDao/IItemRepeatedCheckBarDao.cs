/*
 * Declares data access for the repeat check: the task's items to check, and whether one of them
 * already exists in the shop.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
    public interface IItemRepeatedCheckBarDao:ICommonDaoBase
    {

        IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId);
        bool ItemIsExistInShop(CheckRepeatSpitemViewEntity needCheckRepeatSpitem);
    }
}
