// Stand-in for the Grid++Report template designer control (AxgrdesLib): no drawing; it keeps the report it is given, lists the report's controls to be selected, and its 保存 button raises SaveReport, then saves the report to its file unless the handler cleared DefaultAction.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using grdesLib;
using grproLib;

namespace AxgrdesLib
{
    public class AxGRDesigner : Control, ISupportInitialize
    {
        private readonly ListBox objects = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
        private GridppReport report;

        public AxGRDesigner()
        {
            Button save = new Button { Text = "保存", Dock = DockStyle.Top };
            save.Click += (sender, e) =>
            {
                DefaultAction = true;
                SaveReport?.Invoke(this, EventArgs.Empty);
                if (DefaultAction && report?.FileName != null)
                {
                    report.SaveToFile(report.FileName);
                    Dirty = false;
                }
            };
            Controls.Add(objects);
            Controls.Add(save);
        }

        public event EventHandler SaveReport;

        public AxHost.State OcxState { get; set; }

        /// <summary>Set by the designer's edits (SetObjectForeColor) and by the callers; Post clears it.</summary>
        public bool Dirty { get; set; }

        /// <summary>A SaveReport handler clears it to save the report itself.</summary>
        public bool DefaultAction { get; set; }

        public GridppReport Report
        {
            get { return report; }
            set
            {
                report = value;
                objects.Items.Clear();
                objects.Items.AddRange(Bands().Select(item => (object)item.Key.Name).ToArray());
            }
        }

        /// <summary>Edits go straight into the report's objects, so nothing waits to be posted.</summary>
        public void Post()
        {
            Dirty = false;
        }

        public int GetObjectCount()
        {
            return objects.SelectedItems.Count;
        }

        public string GetObjectName(int index)
        {
            return (string)objects.SelectedItems[index];
        }

        /// <summary>The band of the first selected control.</summary>
        public GRSelectionObjectType GetObjectType()
        {
            foreach (KeyValuePair<IGRControl, bool> item in Selected())
            {
                return item.Value ? GRSelectionObjectType.gsoFooterBandControl : GRSelectionObjectType.gsoHeaderBandControl;
            }
            return 0;
        }

        public void SetObjectForeColor(uint color)
        {
            foreach (KeyValuePair<IGRControl, bool> item in Selected())
            {
                item.Key.ForeColor = color;
                Dirty = true;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Each control of the report's groups, with true when it stands in a footer.</summary>
        private IEnumerable<KeyValuePair<IGRControl, bool>> Bands()
        {
            foreach (IGRGroup group in report == null ? new List<IGRGroup>() : report.DetailGrid.Groups)
            {
                foreach (IGRControl control in group.Header.Controls)
                {
                    yield return new KeyValuePair<IGRControl, bool>(control, false);
                }
                foreach (IGRControl control in group.Footer.Controls)
                {
                    yield return new KeyValuePair<IGRControl, bool>(control, true);
                }
            }
        }

        private IEnumerable<KeyValuePair<IGRControl, bool>> Selected()
        {
            return Bands().Where(item => objects.SelectedItems.Contains(item.Key.Name));
        }
    }
}
