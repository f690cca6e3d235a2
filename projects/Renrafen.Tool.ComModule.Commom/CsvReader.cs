// Renrafen.Tool.ComModule.Commom.CsvReader / MissingFieldAction: the modules' delimited-text reader, which is the CSV reader of stubs/CSVLib under this namespace.
using System.IO;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 一行的字段比表头少时的处理方式
    /// </summary>
    public enum MissingFieldAction
    {
        ParseError = CSVLib.MissingFieldAction.ParseError,
        ReplaceByEmpty = CSVLib.MissingFieldAction.ReplaceByEmpty,
        ReplaceByNull = CSVLib.MissingFieldAction.ReplaceByNull,
    }

    /// <summary>
    /// 分隔文本读取器（带表头）
    /// </summary>
    public class CsvReader : CSVLib.CsvReader
    {
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
            : base(reader, hasHeaders, delimiter)
        {
        }

        public new MissingFieldAction MissingFieldAction
        {
            get { return (MissingFieldAction)base.MissingFieldAction; }
            set { base.MissingFieldAction = (CSVLib.MissingFieldAction)value; }
        }
    }
}
