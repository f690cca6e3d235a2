/*
 * Contract for reading an old name by id and writing a name.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IDao
{
    interface INameRestoreDao:ICommonDaoBase
    {
      string GetOldName(int id);
      void Updatename(int id, string name);
    }
}
