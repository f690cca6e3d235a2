using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autofac;
using Autofac.Registrars;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

// The tests share the program's settings, databases and container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// The program as the shell starts it (its container, database and ToolServer), with the module loaded the way the shell loads a
    /// tool folder: its assembly in Tool/&lt;code&gt;/, registered by ContainerBuilderFactory into the shell's container.
    /// </summary>
    public sealed class DzmdSite
    {
        private static bool _started;

        /// <summary>The registrations the module's registers make (service type -> implementation).</summary>
        public static readonly List<ComponentRegistration> ModuleRegistrations = new List<ComponentRegistration>();

        public static void Start()
        {
            if (_started)
            {
                return;
            }
            _started = true;
            string dir = AppConfig.CurrentDomainDirectory;
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(dir, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            Type program = typeof(Renrafen.ToolBox.Register.PresenterRegister).Assembly.GetType("Renrafen.ToolBox.Program");
            Type programPresenter = program.Assembly.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            ObjectGetter.Container = (IContainer)Call(program, "BuildContainer");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");

            // The tool folder that ships the module, as an order tool's build puts it there.
            string toolDir = Path.Combine(dir, "Tool", "DZMDINFO");
            Directory.CreateDirectory(toolDir);
            string module = typeof(AddKdInfoPresenter).Assembly.Location;
            File.Copy(module, Path.Combine(toolDir, Path.GetFileName(module)), true);
            foreach (Assembly assembly in AssemblyLoader.Singleton.LoadAssembliesOnlyInPath(toolDir, true, true))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(new Recorder());
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
        }

        /// <summary>Keeps what a builder adds, so the test knows every presenter the registers register.</summary>
        private sealed class Recorder : IContainer
        {
            public void AddRegistration(ComponentRegistration registration)
            {
                ModuleRegistrations.Add(registration);
            }

            public T Resolve<T>() { throw new NotSupportedException(); }

            public T Resolve<T>(string name) { throw new NotSupportedException(); }

            public object Resolve(Type service) { throw new NotSupportedException(); }

            public bool IsRegistered(Type service) { return false; }

            public bool IsRegistered(string name, Type service) { return false; }
        }
    }
}
