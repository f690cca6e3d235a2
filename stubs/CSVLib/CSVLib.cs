// Stand-in for the CSV reader library (namespace CSVLib) that the report parser calls (not served by any registry): a delimited-text reader with a header row, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CSVLib
{
    /// <summary>
    /// 一行的字段比表头少时的处理方式。
    /// </summary>
    public enum MissingFieldAction
    {
        /// <summary>读缺少的字段时抛出异常</summary>
        ParseError,

        /// <summary>缺少的字段为空字符串</summary>
        ReplaceByEmpty,

        /// <summary>缺少的字段为 null</summary>
        ReplaceByNull,
    }

    /// <summary>
    /// 分隔文本读取器：字段可用双引号括起（引号内可含分隔符、换行，"" 表示一个引号）。
    /// </summary>
    public class CsvReader : IDisposable
    {
        private readonly TextReader _reader;
        private readonly char _delimiter;
        private string[] _headers;
        private List<string> _record;
        private bool _started;
        private bool _firstPending;

        /// <summary>
        /// 构造；hasHeaders 为 true 时第一行是表头。
        /// </summary>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            _reader = reader;
            _delimiter = delimiter;
            this.HasHeaders = hasHeaders;
            this.MissingFieldAction = MissingFieldAction.ParseError;
        }

        /// <summary>第一行是否为表头</summary>
        public bool HasHeaders { get; private set; }

        /// <summary>字段不足时的处理方式</summary>
        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>字段数（表头的字段数，无表头时为第一行的字段数）</summary>
        public int FieldCount
        {
            get
            {
                Start();
                return _headers.Length;
            }
        }

        /// <summary>表头（无表头时为空数组）</summary>
        public string[] GetFieldHeaders()
        {
            Start();
            return this.HasHeaders ? (string[])_headers.Clone() : new string[0];
        }

        /// <summary>读下一行，没有时返回 false</summary>
        public bool ReadNextRecord()
        {
            Start();
            if (_firstPending)
            {
                _firstPending = false;
                return _record != null;
            }
            _record = ReadRecord();
            return _record != null;
        }

        /// <summary>当前行的第 field 个字段</summary>
        public string this[int field]
        {
            get
            {
                if (_record == null || field < 0 || field >= Math.Max(_headers.Length, _record.Count))
                {
                    throw new ArgumentOutOfRangeException("field");
                }
                if (field < _record.Count)
                {
                    return _record[field];
                }
                switch (this.MissingFieldAction)
                {
                    case MissingFieldAction.ReplaceByEmpty:
                        return string.Empty;
                    case MissingFieldAction.ReplaceByNull:
                        return null;
                    default:
                        throw new InvalidDataException("第 " + (field + 1) + " 个字段缺失");
                }
            }
        }

        /// <summary>释放读取器</summary>
        public void Dispose()
        {
            _reader.Dispose();
        }

        private void Start()
        {
            if (_started)
            {
                return;
            }
            _started = true;
            List<string> first = ReadRecord();
            _headers = first == null ? new string[0] : first.ToArray();
            _record = this.HasHeaders ? null : first;
            _firstPending = !this.HasHeaders;
        }

        /// <summary>读一条记录（跳过空行），到末尾时返回 null</summary>
        private List<string> ReadRecord()
        {
            int c = _reader.Peek();
            while (c == '\r' || c == '\n')
            {
                _reader.Read();
                c = _reader.Peek();
            }
            if (c < 0)
            {
                return null;
            }
            var fields = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            while (true)
            {
                c = _reader.Read();
                if (c < 0)
                {
                    break;
                }
                char ch = (char)c;
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (_reader.Peek() == '"')
                        {
                            sb.Append('"');
                            _reader.Read();
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        sb.Append(ch);
                    }
                }
                else if (ch == '"' && sb.Length == 0)
                {
                    quoted = true;
                }
                else if (ch == _delimiter)
                {
                    fields.Add(sb.ToString());
                    sb.Clear();
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && _reader.Peek() == '\n')
                    {
                        _reader.Read();
                    }
                    break;
                }
                else
                {
                    sb.Append(ch);
                }
            }
            fields.Add(sb.ToString());
            return fields;
        }
    }
}
