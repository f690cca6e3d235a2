/*
 * Registers PicMoveDao with the Autofac container builder so that IDao.IPicMoveDao resolves to it.
 */
using Autofac.Builder;

using Renrafen.Tool.ComModule.PicMove.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveDao>().As<IDao.IPicMoveDao>();
        }
    }
}
