// Data layer's part of Renrafen.CommonUtil: the entity base (BaseEntity, EntityCustom, Field) and ValuesConnectUtil, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 实体基类：每个实体把字段值存放在 EntityCustom 中（表名 + 字段名/值）
    /// </summary>
    public abstract partial class BaseEntity
    {
        /// <summary>
        /// 实体的字段存储（表名和字段值）
        /// </summary>
        public abstract EntityCustom EntityCustom { get; }

        /// <summary>
        /// 克隆(对象)
        /// </summary>
        public BaseEntity Clone()
        {
            BaseEntity copy = (BaseEntity)Activator.CreateInstance(this.GetType());
            copy.EntityCustom.CopyFrom(this.EntityCustom);
            return copy;
        }
    }

    /// <summary>
    /// 通用实体：表名 + 按字段名（不区分大小写）存放的值
    /// </summary>
    public partial class EntityCustom
    {
        private string _name;
        private readonly List<Field> _fields = new List<Field>();
        private readonly Dictionary<string, Field> _fieldMap = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        public EntityCustom()
        {
        }

        /// <summary>
        /// 指定对应数据库的表名
        /// </summary>
        public EntityCustom(string name)
        {
            _name = name;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 已赋值的字段（按赋值先后）
        /// </summary>
        public IList<Field> Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// 字段值，未赋值的字段返回 null
        /// </summary>
        public object this[string fieldName]
        {
            get { return GetValue(fieldName); }
            set { SetValue(fieldName, value); }
        }

        public object GetValue(string fieldName)
        {
            Field f;
            if (fieldName != null && _fieldMap.TryGetValue(fieldName.Trim(), out f))
            {
                return f.FieldValue;
            }
            return null;
        }

        public void SetValue(string fieldName, object value)
        {
            if (string.IsNullOrEmpty(fieldName)) return;
            fieldName = fieldName.Trim();
            if (value == DBNull.Value) value = null;
            Field f;
            if (!_fieldMap.TryGetValue(fieldName, out f))
            {
                f = new Field();
                f.FieldName = fieldName;
                _fieldMap.Add(fieldName, f);
                _fields.Add(f);
            }
            f.FieldValue = value;
        }

        /// <summary>
        /// 是否已给该字段赋值
        /// </summary>
        public bool ContainsField(string fieldName)
        {
            return fieldName != null && _fieldMap.ContainsKey(fieldName.Trim());
        }

        /// <summary>
        /// 去掉字段（之后的保存不再包括该字段）
        /// </summary>
        public void ClearField(string fieldName)
        {
            Field f;
            if (fieldName != null && _fieldMap.TryGetValue(fieldName.Trim(), out f))
            {
                _fieldMap.Remove(fieldName.Trim());
                _fields.Remove(f);
            }
        }

        public string GetString(string fieldName)
        {
            return DataConvert.ToString(GetValue(fieldName));
        }

        public string GetStringNull(string fieldName)
        {
            object value = GetValue(fieldName);
            return value == null ? null : DataConvert.ToString(value);
        }

        public int GetInt(string fieldName)
        {
            return DataConvert.ToInt(GetValue(fieldName));
        }

        internal void CopyFrom(EntityCustom source)
        {
            foreach (Field f in source._fields)
            {
                this.SetValue(f.FieldName, f.FieldValue);
            }
        }

        /// <summary>
        /// 克隆（表名和字段值）
        /// </summary>
        public EntityCustom Clone()
        {
            EntityCustom copy = new EntityCustom(_name);
            copy.CopyFrom(this);
            return copy;
        }
    }

    /// <summary>
    /// 字段：实体中的名称/值，或数据库表中的列定义
    /// </summary>
    public partial class Field
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
        public DbType FieldType { get; set; }
        public string FieldTypeString { get; set; }
        public bool AutoIncrease { get; set; }
        public bool IsKey { get; set; }
        public bool Is_Nullable { get; set; }
        public object DefaultValue { get; set; }
        public bool HasDefault { get; set; }
        public string FieldDesc { get; set; }

        public Field Clone()
        {
            return (Field)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 连接值时给每个值加的包裹符
    /// </summary>
    public enum WrapCharType
    {
        /// <summary>不包裹</summary>
        None = 0,
        NoWrap = 0,
        NoneQuotationMark = 0,
        /// <summary>单引号包裹（值中的单引号变为两个）</summary>
        SingleQuote = 1,
        Single = 1,
        SingleQuotation = 1,
        SingleQuotationMark = 1,
        单引号 = 1,
    }

    /// <summary>
    /// 把实体列表某字段的值连接成字符串（如 1,2,3 或 'a','b'）
    /// </summary>
    public static partial class ValuesConnectUtil
    {
        public static string ConnectValuesWithChar(IList<EntityCustom> list, string fieldName, char connectChar,
                                                   WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0) return null;
            List<object> values = new List<object>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null) values.Add(list[i][fieldName]);
            }
            return Connect(values, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithComma<T>(IList<T> values)
        {
            if (values == null || values.Count <= 0) return null;
            List<object> list = new List<object>();
            foreach (T v in values) list.Add(v);
            return Connect(list, ',', WrapCharType.None, false);
        }

        private static string Connect(IList<object> values, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                string s = DataConvert.ToString(values[i]) ?? string.Empty;
                if (trim) s = s.Trim();
                if (wrapCharType == WrapCharType.SingleQuote) s = "'" + s.Replace("'", "''") + "'";
                if (i > 0) sb.Append(connectChar);
                sb.Append(s);
            }
            return sb.ToString();
        }
    }
}
