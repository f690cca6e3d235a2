// Stand-in for the Grid++Report report object (grproLib): no rendering; the report keeps its template, detail records and printer settings, and Print writes the filled report as text to <program folder>/Print/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("grdesLib")]

namespace grproLib
{
    /// <summary>Raised while a report is generated (Print, preview): the handler appends the detail records.</summary>
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();

    /// <summary>
    /// The report. The COM interfaces that the callers name (IGridppReport, IGRField, IGRControl, ...) stand here as classes.
    /// A template file is XML, each attribute being the member of that name:
    /// &lt;Report DesignPaperSize="256" ...&gt;&lt;Font Name="" Point=""/&gt;&lt;DetailGrid&gt;&lt;Field Name="" DBFieldName=""/&gt;...
    /// &lt;Group&gt;&lt;Header Height=""&gt;&lt;FieldBox Name="" DataField="" Left="" Top=""/&gt;&lt;StaticBox Name="" Text=""/&gt;&lt;/Header&gt;&lt;Footer/&gt;&lt;/Group&gt;&lt;/DetailGrid&gt;&lt;/Report&gt;
    /// </summary>
    public class IGridppReport
    {

        /// <summary>The file last loaded or saved; the designer's default save writes to it.</summary>
        internal string FileName;

        public short DesignPaperSize { get; set; }
        public string DesignPaperName { get; set; }
        public double DesignPaperWidth { get; set; }
        public double DesignPaperLength { get; set; }
        public GRPaperOrientation DesignPaperOrientation { get; set; }
        public double DesignLeftMargin { get; set; }
        public double DesignTopMargin { get; set; }
        public double DesignRightMargin { get; set; }
        public double DesignBottomMargin { get; set; }
        public bool PrintAsDesignPaper { get; set; }
        public bool PrintToStretch { get; set; }
        public IGRFont Font { get; private set; } = new IGRFont();
        public IGRPrinter Printer { get; } = new IGRPrinter();
        public IGRDetailGrid DetailGrid { get; private set; } = new IGRDetailGrid();

        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        /// <summary>The licence check: this stand-in holds no key, so none passes and the callers go on in trial mode.</summary>
        public bool Register(string key)
        {
            return false;
        }

        public void LoadFromFile(string fileName)
        {
            XElement report = XElement.Load(fileName);
            foreach (PropertyInfo property in Template.Plain(GetType()))
            {
                property.SetValue(this, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null, null);
            }
            Template.Read(report, this);
            Font = Template.Read(report.Element("Font"), new IGRFont());
            DetailGrid = new IGRDetailGrid();
            XElement grid = report.Element("DetailGrid") ?? new XElement("DetailGrid");
            foreach (XElement field in grid.Elements("Field"))
            {
                DetailGrid.Recordset.Fields.Add(Template.Read(field, new IGRField()));
            }
            foreach (XElement group in grid.Elements("Group"))
            {
                DetailGrid.Groups.Add(new IGRGroup { Header = ReadSection(group.Element("Header")), Footer = ReadSection(group.Element("Footer")) });
            }
            FileName = fileName;
        }

        public void SaveToFile(string fileName)
        {
            XElement report = Template.Write("Report", this, Template.Write("Font", Font),
                new XElement("DetailGrid",
                    DetailGrid.Recordset.Fields.Select(field => Template.Write("Field", field)),
                    DetailGrid.Groups.Select(group => new XElement("Group", WriteSection("Header", group.Header), WriteSection("Footer", group.Footer)))));
            report.Save(fileName);
            FileName = fileName;
        }

        /// <summary>No rendering: the background image is not drawn, so it is not kept.</summary>
        public void LoadBackImageFromFile(string fileName)
        {
        }

        public void Print(bool showPrintDialog)
        {
            Generate("Print");
        }

        /// <summary>
        /// Generates the report as a real one would (the records come from the FetchRecord handlers) and writes it as text
        /// to a new file in the program folder's Print/ folder: the printer settings, then each record's field values with the
        /// text of each visible control of the groups for that record. Returns the text.
        /// </summary>
        internal string Generate(string job)
        {
            IGRRecordset recordset = DetailGrid.Recordset;
            // Each job makes its records anew from the FetchRecord handlers.
            recordset.Rows.Clear();
            recordset.Append();
            FetchRecord?.Invoke();
            StringBuilder text = new StringBuilder();
            text.AppendLine(job + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            text.AppendLine("Printer: " + Printer.PrinterName);
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Paper: {0} {1} {2}x{3} {4}, margins {5},{6},{7},{8}, offset {9},{10}",
                Printer.PaperSize, Printer.PaperName, Printer.PaperWidth, Printer.PaperLength, Printer.PaperOrientation,
                Printer.LeftMargin, Printer.TopMargin, Printer.RightMargin, Printer.BottomMargin, Printer.PrintOffsetX, Printer.PrintOffsetY));
            // A report without records still prints its controls once.
            for (int row = 0; row < Math.Max(recordset.Rows.Count, 1); row++)
            {
                if (row < recordset.Rows.Count)
                {
                    text.AppendLine("Record " + (row + 1));
                    for (int i = 0; i < recordset.Fields.Count; i++)
                    {
                        recordset.Fields[i].Value = recordset.Rows[row][i];
                        text.AppendLine("  " + recordset.Fields[i].Name + " = " + Convert.ToString(recordset.Rows[row][i], CultureInfo.InvariantCulture));
                    }
                }
                foreach (IGRGroup group in DetailGrid.Groups)
                {
                    foreach (IGRControl control in group.Header.Controls.Concat(group.Footer.Controls).Where(control => control.Visible))
                    {
                        text.AppendLine("  [" + control.Name + "] " + control.PrintText(recordset.Fields));
                    }
                }
            }
            PrintFolder.Write(text.ToString());
            return text.ToString();
        }

        private static IGRGroupSection ReadSection(XElement element)
        {
            IGRGroupSection section = Template.Read(element, new IGRGroupSection());
            foreach (XElement item in element == null ? Enumerable.Empty<XElement>() : element.Elements())
            {
                IGRControl control = (IGRControl)Activator.CreateInstance(typeof(IGRControl).Assembly.GetType("grproLib.IGR" + item.Name.LocalName));
                Template.Read(item, control).Font = Template.Read(item.Element("Font"), new IGRFont());
                section.Controls.Items.Add(control);
            }
            return section;
        }

        private static XElement WriteSection(string name, IGRGroupSection section)
        {
            return Template.Write(name, section, section.Controls.Select(control => Template.Write(control.GetType().Name.Substring(3), control, Template.Write("Font", control.Font))));
        }
    }

    public class GridppReport : IGridppReport
    {
    }

    public class GridppReportClass : GridppReport
    {
    }

    /// <summary>Reads and writes an object's public settable plain members (text, numbers, flags, enums) as XML attributes.</summary>
    internal static class Template
    {
        internal static IEnumerable<PropertyInfo> Plain(Type type)
        {
            return type.GetProperties().Where(property => property.GetSetMethod() != null
                && (property.PropertyType.IsPrimitive || property.PropertyType.IsEnum || property.PropertyType == typeof(string)));
        }

        internal static XElement Write(string name, object item, params object[] content)
        {
            XElement element = new XElement(name, content);
            foreach (PropertyInfo property in Plain(item.GetType()))
            {
                object value = property.GetValue(item, null);
                if (value != null)
                {
                    element.SetAttributeValue(property.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
            return element;
        }

        internal static T Read<T>(XElement element, T item)
        {
            foreach (PropertyInfo property in Plain(item.GetType()))
            {
                XAttribute attribute = element?.Attribute(property.Name);
                if (attribute != null)
                {
                    property.SetValue(item, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, attribute.Value)
                        : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
            return item;
        }
    }
}
