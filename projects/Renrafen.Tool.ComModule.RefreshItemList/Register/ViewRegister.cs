/*
 * Leaves the container builder unchanged; AddRegister registers no views.
 */
namespace Renrafen.Tool.ComModule.RefreshItemList.Register
{
    using Autofac.Builder;
    using Renrafen.ToolBox.Common;

    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
        }
    }
}
