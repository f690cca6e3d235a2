// jalrero.ComModule.Export.View.ExportCSVView: the export module's CSV view that CreateResultPresenter holds; no part or project holds that module, so its plainest form stands here.
namespace jalrero.ComModule.Export.View
{
    public class ExportCSVView : System.Windows.Forms.UserControl
    {
    }
}
