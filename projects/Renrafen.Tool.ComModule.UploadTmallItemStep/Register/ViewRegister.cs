/*
 * Fulfils the registration contract for views, but adds nothing to the container builder.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Register
{
    public class ViewRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {

        }

        #endregion
    }
}
