// Renrafen.Tool.ComModule.Export.ViewEntity.ProgressBarViewEntity: the export's progress (task text, range, current value), as the import module has it.
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    public class ProgressBarViewEntity : ViewEntityBase
    {
        public string TaskInfo { get; set; }

        public int MaxValue { get; set; }

        public int CurValue { get; set; }

        public string ProgressInfo { get; set; }
    }
}
