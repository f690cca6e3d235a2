/*
 * Describes one property for display: a nullable id, its name and value, a value type, a list of
 * possible values, and the IsWill flag.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    using System;
    using System.Collections.Generic;

    public class PropertyJingDongItem
    {
        private bool _isWill;
        private List<ProPerty> _listValue;
        /// <summary>
        /// Both ids are nullable, so PropertyId reads null until assigned.
        /// </summary>
        private int? _propertyId;
        private int? _valuetype;
        private string _value;
        private string _name;

        public int? PropertyId
        {
            get
            {
                return this._propertyId;
            }
            set
            {
                this._propertyId = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public int ValueType
        {
            get
            {
                // Convert.ToInt32 turns an unset (null) value type into 0, so ValueType reads 0
                // until assigned and the set value otherwise, for example 2 after setting 2.
                return Convert.ToInt32(this._valuetype);
            }
            set
            {
                this._valuetype = value;
            }
        }

        /// <summary>
        /// The list of ProPerty entries is null until set, and the setter stores the reference it
        /// is given.
        /// </summary>
        public List<ProPerty> ListValue
        {
            get
            {
                return this._listValue;
            }
            set
            {
                this._listValue = value;
            }
        }

        /// <summary>
        /// Reads false until set.
        /// </summary>
        public bool IsWill
        {
            get
            {
                return this._isWill;
            }
            set
            {
                this._isWill = value;
            }
        }
    }
}
