/*
 * Declares COM registration and an IE settings check and change, each returning a bool.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IService
{
    internal interface IProgramService : IServiceBase
    {
        bool RegisterCom();

        bool NeedChangeIEInfo();

        bool ChangeIEInfo();
    }
}
