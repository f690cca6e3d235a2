/*
 * Declares a service with just Start and Stop beyond IServiceBase.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IService
{
    internal interface IOnlineConfirmService : IServiceBase
    {
        void Start();

        void Stop();
    }
}
