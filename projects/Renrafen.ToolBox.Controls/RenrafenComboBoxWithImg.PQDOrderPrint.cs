// RenrafenComboBoxWithImg's member that the Pinquduo tool's view designer (part 073) sets on its shop box: the control's sizing mode, kept for
// the layout (a combo box sizes to its font and width).
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenComboBoxWithImg
    {
        public AutoSizeMode AutoSizeMode { get; set; }
    }
}
