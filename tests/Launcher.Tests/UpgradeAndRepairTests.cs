using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using jalrero.AutoRepair;
using jalrero.AutoRepair.Upgrade;
using Renrafen.ApiClient.Upgrade;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// The upgrade and repair runs of Launcher.exe / AutoRepair.exe against the upgrade server's stand-in.
    /// </summary>
    public class UpgradeAndRepairTests
    {
        private static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        private static IList<FileBean> AskServer(UpgradeSite site)
        {
            bool mustAdmin;
            string errMsg;
            IList<FileBean> files;
            Assert.True(UpgradeService.NeedUpdate(UpgradeSite.ToolCode, "1.0.0", site.StartPath, out mustAdmin, out errMsg, out files), errMsg);
            return files;
        }

        private static DownOrUpgradeTool RunUpgrade(UpgradeSite site, IList<FileBean> files)
        {
            DownOrUpgradeTool tool = new DownOrUpgradeTool();
            tool.Start(UpgradeSite.ToolCode, UpgradeSite.ToolName, files, site.Domain, "1.0.0");
            UpgradeSite.WaitFor(() => !tool.InExc);
            return tool;
        }

        [Fact]
        public void Upgrade_ReplacesChangedFileInFolder()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("core.dll", Text("version 2"));
                site.PutLocal("core.dll", Text("version 1"));

                DownOrUpgradeTool tool = RunUpgrade(site, AskServer(site));

                Assert.True(tool.Suc);
                Assert.Equal("version 2", File.ReadAllText(site.LocalPath("core.dll")));
                Assert.False(File.Exists(site.LocalPath("core.dll") + ".bak"));
            }
        }

        [Fact]
        public void Repair_WizardRestoresMissingFile()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("core.dll", Text("the tool's library"));

                using (FrmDown form = new FrmDown())
                {
                    form.Show();
                    form.btnNextStep.PerformClick();
                    UpgradeSite.WaitFor(() => form.btnNextStep.Text == "完成");
                }

                Assert.Equal("the tool's library", File.ReadAllText(site.LocalPath("core.dll")));
            }
        }

        [Fact]
        public void Repair_PicksMissingAndDamagedLibrariesOnly()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("missing.dll", Text("m"));
                site.Serve("damaged.dll", Text("d"));
                site.PutLocal("damaged.dll", Text("d, damaged"));
                site.Serve("intact.dll", Text("i"));
                site.PutLocal("intact.dll", Text("i"));
                // Only a library's content is compared; other files only need to be there.
                site.Serve("readme.txt", Text("r"));
                site.PutLocal("readme.txt", Text("r, edited"));
                // The tools and the repair program itself are left alone.
                site.Serve("Tool/plugin.dll", Text("p"));
                site.Serve("Repair/AutoRepair.exe", Text("a"));

                DownOrUpgradeToolService.NeedDownloadOrUpdateResult result = new DownOrUpgradeToolService().NeedDownloadOrUpdateInternal();

                Assert.True(result.NeedUpdate);
                Assert.Equal(new[] { "damaged.dll", "missing.dll" }, result.Files.Select(f => f.Name).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void Upgrade_DownloadNotMatchingListedMd5_IsNotInstalled()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("core.dll", Text("version 2"));
                site.PutLocal("core.dll", Text("version 1"));
                IList<FileBean> files = AskServer(site);
                // Changed on the server after the list was given.
                site.Serve("core.dll", Text("version X"));

                DownOrUpgradeTool tool = RunUpgrade(site, files);

                Assert.False(tool.Suc);
                Assert.Equal("version 1", File.ReadAllText(site.LocalPath("core.dll")));
            }
        }

        [Fact]
        public void Upgrade_FailingHalfWay_PutsReplacedFilesBack()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("a.dll", Text("a, version 2"));
                site.PutLocal("a.dll", Text("a, version 1"));
                site.Serve("b.dll", Text("b, version 2"));
                IList<FileBean> files = AskServer(site);
                // b's install name cannot be written: it is too long for the file system.
                files[1].Name = new string('b', 300) + ".dll";

                DownOrUpgradeTool tool = RunUpgrade(site, files);

                Assert.False(tool.Suc);
                Assert.Equal("a, version 1", File.ReadAllText(site.LocalPath("a.dll")));
                Assert.False(File.Exists(site.LocalPath("a.dll") + ".bak"));
            }
        }

        [Fact]
        public void Upgrade_FileListedOutsideTheFolder_IsNotWritten()
        {
            using (UpgradeSite site = new UpgradeSite())
            {
                site.Serve("core.dll", Text("x"));
                IList<FileBean> files = AskServer(site);
                files[0].Path = site.Sub + "\\..\\..\\" + site.Sub + "-escaped";
                string outside = Path.Combine(Path.GetDirectoryName(site.StartPath.TrimEnd('/')), site.Sub + "-escaped");
                try
                {
                    DownOrUpgradeTool tool = RunUpgrade(site, files);

                    Assert.True(tool.Suc);
                    Assert.False(Directory.Exists(outside));
                }
                finally
                {
                    if (Directory.Exists(outside))
                    {
                        Directory.Delete(outside, true);
                    }
                }
            }
        }
    }
}
