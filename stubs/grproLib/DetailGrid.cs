// Stand-in for the Grid++Report detail grid objects (grproLib): the record set (fields, records) and the groups with the controls of their header and footer, kept as the template and the callers set them; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace grproLib
{
    public class IGRDetailGrid
    {
        public IGRRecordset Recordset { get; } = new IGRRecordset();
        public List<IGRGroup> Groups { get; } = new List<IGRGroup>();
    }

    /// <summary>The records: Append starts an empty record, the fields' Value set it, Post keeps it.</summary>
    public class IGRRecordset
    {
        public List<IGRField> Fields { get; } = new List<IGRField>();
        internal readonly List<object[]> Rows = new List<object[]>();

        public void Append()
        {
            Fields.ForEach(field => field.Value = null);
        }

        public void Post()
        {
            Rows.Add(Fields.Select(field => field.Value).ToArray());
        }
    }

    public class IGRField
    {
        public string Name { get; set; }
        /// <summary>Null unless the template names a database field.</summary>
        public string DBFieldName { get; set; }
        public object Value { get; set; }
    }

    public class IGRGroup
    {
        public IGRGroupSection Header { get; internal set; } = new IGRGroupSection();
        public IGRGroupSection Footer { get; internal set; } = new IGRGroupSection();
    }

    public class IGRGroupSection
    {
        public double Height { get; set; }
        public GRNewPageStyle NewPage { get; set; }
        public IGRControls Controls { get; } = new IGRControls();
    }

    /// <summary>A band's controls; indexes start at 1, and IndexByName gives 0 for a name that is not there.</summary>
    public class IGRControls : IEnumerable<IGRControl>
    {
        internal readonly List<IGRControl> Items = new List<IGRControl>();

        public IGRControl Add(GRControlType type)
        {
            IGRControl control = new IGRFieldBox();
            Items.Add(control);
            return control;
        }

        public int IndexByName(string name)
        {
            return Items.FindIndex(control => control.Name == name) + 1;
        }

        public void Remove(int index)
        {
            Items.RemoveAt(index - 1);
        }

        public IEnumerator<IGRControl> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class IGRControl
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>An OLE colour (0x00BBGGRR).</summary>
        public uint ForeColor { get; set; }
        public IGRFont Font { get; internal set; } = new IGRFont();
        public IGRFieldBox AsFieldBox => this as IGRFieldBox;
        public IGRStaticBox AsStaticBox => this as IGRStaticBox;

        /// <summary>What the control shows for the current record.</summary>
        internal virtual string PrintText(IEnumerable<IGRField> fields)
        {
            return string.Empty;
        }
    }

    /// <summary>Shows the value of its field (DataField, the field's Name, in any case).</summary>
    public class IGRFieldBox : IGRControl
    {
        public string DataField { get; set; }
        public GRTextAlign TextAlign { get; set; }
        public bool CanGrow { get; set; }
        public bool WordWrap { get; set; }

        internal override string PrintText(IEnumerable<IGRField> fields)
        {
            IGRField field = fields.FirstOrDefault(item => string.Equals(item.Name, DataField, StringComparison.OrdinalIgnoreCase));
            return field == null ? string.Empty : Convert.ToString(field.Value, CultureInfo.InvariantCulture);
        }
    }

    public class IGRStaticBox : IGRControl
    {
        public string Text { get; set; }

        internal override string PrintText(IEnumerable<IGRField> fields)
        {
            return Text;
        }
    }

    public class IGRFont
    {
        public string Name { get; set; } = SystemFonts.DefaultFont.Name;
        public float Point { get; set; } = SystemFonts.DefaultFont.SizeInPoints;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short Charset { get; set; }
    }

    /// <summary>The printer settings: each keeps what is set.</summary>
    public class IGRPrinter
    {
        public string PrinterName { get; set; }
        public short PaperSize { get; set; }
        public string PaperName { get; set; }
        public double PaperWidth { get; set; }
        public double PaperLength { get; set; }
        public GRPaperOrientation PaperOrientation { get; set; }
        public double LeftMargin { get; set; }
        public double TopMargin { get; set; }
        public double RightMargin { get; set; }
        public double BottomMargin { get; set; }
        public double PrintOffsetX { get; set; }
        public double PrintOffsetY { get; set; }
    }

    /// <summary>Named only by a caller's using alias.</summary>
    public class Application
    {
    }

    // The enums: 0 is "not set".
    public enum GRPaperOrientation
    {
        grpoPortrait = 1,
        grpoLandscape = 2
    }

    public enum GRNewPageStyle
    {
        grnpNone = 0,
        grnpBefore = 1,
        grnpAfter = 2
    }

    public enum GRTextAlign
    {
        gtaMiddleLeft = 1
    }

    public enum GRControlType
    {
        gctFieldBox = 1
    }
}
