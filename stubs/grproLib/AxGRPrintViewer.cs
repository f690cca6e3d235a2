// Stand-in for the Grid++Report print preview control (AxgrproLib): no rendering; Start generates the attached report, writes it to <program folder>/Print/ as Print does, and shows that text.
using System.ComponentModel;
using System.Windows.Forms;
using grproLib;

namespace AxgrproLib
{
    public class AxGRPrintViewer : Control, ISupportInitialize
    {
        private readonly TextBox preview = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public AxGRPrintViewer()
        {
            Controls.Add(preview);
        }

        public AxHost.State OcxState { get; set; }

        public GridppReport Report { get; set; }

        public void Start()
        {
            preview.Text = Report.Generate("PrintPreview");
        }

        /// <summary>Nothing runs between Start and Stop.</summary>
        public void Stop()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
