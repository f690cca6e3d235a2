using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Renrafen.CommonUtil;
using Xunit;

namespace jalrero.DDDDOrderPrint.Tests
{
    /// <summary>
    /// The tool's start copies the Taobao tool's print layouts and template photos into the order modules' folders
    /// (ToolPresenter.CopyReport), by their file names also where the file list comes back with '/' (Mono).
    /// </summary>
    public class CopyReportTests
    {
        [Fact]
        public void CopyReport_CopiesEachLayoutAndPhotoUnderItsOwnName()
        {
            string tool = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool");
            string[] from = { Path.Combine(tool, "ORDERPRINT", "Report"), Path.Combine(tool, "ORDERPRINT", "TemplatePhoto") };
            string[] to = { Path.Combine(tool, "ORDERCOMMON", "Report"), Path.Combine(tool, "ORDERCOMMON", "TemplatePhoto") };
            for (int i = 0; i < 2; i++)
            {
                Directory.CreateDirectory(from[i]);
                Directory.CreateDirectory(to[i]);
                File.WriteAllText(Path.Combine(from[i], "copytest" + i + ".grf"), "layout " + i);
            }
            try
            {
                object presenter = FormatterServices.GetUninitializedObject(typeof(jalrero.DDDDOrderPrint.Presenter.ToolPresenter));
                presenter.GetType().GetMethod("CopyReport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(presenter, null);
                for (int i = 0; i < 2; i++)
                {
                    Assert.Equal("layout " + i, File.ReadAllText(Path.Combine(to[i], "copytest" + i + ".grf")));
                }
            }
            finally
            {
                for (int i = 0; i < 2; i++)
                {
                    File.Delete(Path.Combine(from[i], "copytest" + i + ".grf"));
                    File.Delete(Path.Combine(to[i], "copytest" + i + ".grf"));
                }
            }
        }
    }
}
