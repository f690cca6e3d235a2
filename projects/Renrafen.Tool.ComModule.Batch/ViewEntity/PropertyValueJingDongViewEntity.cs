/*
 * Plain data record pairing an integer id, a string key and a second integer id with two string
 * lists, exposed as get/set properties over private fields with no checks or logic in between.
 * Each getter returns exactly what its setter last stored.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /**
     * @description 京东平台属性值
     */
    public class PropertyValueJingDongViewEntity
    {
        /**
         * @description 属性ID
         */
        private int propertyId;
        /**
         * @description 属性key
         */
        private string propertyKey;
        /**
         * @description 系统ID
         */
        private int sysId;
        /**
         * @description 属性名称集合
         */
        private IList<string> propertyNames;
        /**
         * @description 属性值名称集合
         */
        private IList<string> propertyValues;

        /// <summary>
        /// Defaults to 0 when never assigned, so an unset id reads the same as an explicit 0.
        /// </summary>
        public int PropertyId
        {
            get
            {
                return this.propertyId;
            }
            set
            {
                this.propertyId = value;
            }
        }

        /// <summary>
        /// Null until assigned; the setter stores the value unchanged, with no trimming or null
        /// check.
        /// </summary>
        public string PropertyKey
        {
            get
            {
                return this.propertyKey;
            }
            set
            {
                this.propertyKey = value;
            }
        }

        /// <summary>
        /// Also defaults to 0 when never set.
        /// </summary>
        public int SysId
        {
            get
            {
                return this.sysId;
            }
            set
            {
                this.sysId = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's list reference rather than a copy, so later changes to
        /// that list show through this property; the getter returns null until a list is set.
        /// </summary>
        public IList<string> PropertyNames
        {
            get
            {
                return this.propertyNames;
            }
            set
            {
                this.propertyNames = value;
            }
        }

        /// <summary>
        /// Same reference behaviour as PropertyNames: the stored list is shared with the caller and
        /// is null until assigned.
        /// </summary>
        public IList<string> PropertyValues
        {
            get
            {
                return this.propertyValues;
            }
            set
            {
                this.propertyValues = value;
            }
        }
    }
}
