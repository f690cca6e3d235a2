using System;
using System.IO;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.Service;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    [CollectionDefinition("order-common db", DisableParallelization = true)]
    public class OrderCommonDbCollection
    {
    }

    /// <summary>
    /// The module as an order tool runs it: the order-common database made from the module's script, the tool code and
    /// its connection set as CommonData.Initial sets them, and the container built from the module's registers the way
    /// the shell builds a loaded tool folder's assemblies.
    /// </summary>
    public abstract class ModuleSite : IDisposable
    {
        private readonly string _dir;

        protected ModuleSite()
        {
            _dir = Path.Combine(Path.GetTempPath(), "logisticstmp-" + Guid.NewGuid().ToString("N"));
            string connString = "Data source=" + Path.Combine(_dir, "DB", "nsdata.sdf");
            Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, connString, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "logisticstmp.sql"));
            typeof(CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERPRINT");
            ToolServer.SetDdConnString("ORDERPRINT", connString);

            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ShipTemplateService).Assembly).Build(ObjectGetter.Container);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
