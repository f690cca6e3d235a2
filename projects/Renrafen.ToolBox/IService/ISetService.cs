/*
 * Declares settings storage with four exit-related read-write properties and a get and save of the
 * whole SetViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IService
{
    internal interface ISetService : IServiceBase
    {
        bool AlertBackWhenExit { get; set; }

        int AlertBackWhenExitInterval { get; set; }

        int SelectOpeWhenExit { get; set; }

        bool NoRemindNextTimeWhenExit { get; set; }

        SetViewEntity GetSetViewEntity();

        void SaveSetViewEntity(SetViewEntity setViewEntity);
    }
}
