/*
 * Maps IImportPackageDao to ImportPackageDao on the Autofac container builder passed to
 * AddRegister, so the import module's data access can be resolved through its interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.Dao;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.Register {
    public class DaoRegister : IRegisterBase {
        public void AddRegister(ContainerBuilder builder) {
            builder.Register<ImportPackageDao>().As<IImportPackageDao>();
        }
    }
}
