using System;
using System.Windows.Forms;
using Autofac;
using Autofac.Builder;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Register;

namespace Renrafen.ToolBox
{
    /// <summary>
    /// 程序入口：按界面工程的各个 Register 建立容器，再交给 IProgramPresenter 启动
    /// Builds the container from the shell's registers and hands the command line to
    /// IProgramPresenter.Start, which runs the login and then the main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                ObjectGetter.Container = BuildContainer();
                ObjectGetter.GetPresenter<IProgramPresenter>().Start(args);
            }
            catch (Exception ex)
            {
                Log.ErrorHandler("程序启动失败", ex);
            }
        }

        /// <summary>
        /// 建立容器：ViewEntity、Dao、Service、Presenter、View 各层注册
        /// </summary>
        internal static IContainer BuildContainer()
        {
            ContainerBuilder builder = new ContainerBuilder();
            IRegisterBase[] registers = new IRegisterBase[]
            {
                new ViewEntityRegister(),
                new DaoRegister(),
                new ServiceRegister(),
                new PresenterRegister(),
                new ViewRegister()
            };
            for (int i = 0; i < registers.Length; i++)
            {
                registers[i].AddRegister(builder);
            }
            IContainer container = new Container();
            builder.Build(container);
            return container;
        }
    }
}
