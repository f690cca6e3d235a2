/*
 * Declares four internal classes that only hold data, with auto-properties and no logic: one
 * bundles a Top.Api item request, a key string and a shop record, and the others carry strings
 * describing item properties.
 */
using jalrero.ComModule.DbEntity;
using jalrero.ComModule.Commom;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.Common;
using System.Windows.Forms;
using System.Drawing.Imaging;
using jalrero.ToTaoBaoDataPackage.IService;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;

namespace jalrero.ToTaoBaoDataPackage.Service {
    class DownloadSingleItemTaobaoInfo {
        public ItemSellerGetRequest ItemGetRequest {
            get;
            set;
        }
        public string OnlineKey {
            get;
            set;
        }
        /// <summary>
        /// Fully qualified so it resolves to Renrafen.ToolBox.DbEntity whatever the using
        /// directives import.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop shop {
            get;
            set;
        }
    }
    /// <summary>
    /// Both strings stay null until a caller assigns them.
    /// </summary>
    class SellProInfo {
        public string Value {
            get;
            set;
        }
        public string Name {
            get;
            set;
        }
    }
    class PropertyAliasViewEntity {
        public string Value {
            get;
            set;
        }
        public string Alias {
            get;
            set;
        }
        /// <summary>
        /// Nothing here checks that this holds a valid URL.
        /// </summary>
        public string ImageUrl {
            get;
            set;
        }
    }
    class PropsViewEntity {
        /// <summary>
        /// 属性键
        /// </summary>
        public string ProKey {
            get;
            set;
        }
        /// <summary>
        /// 属性值键
        /// </summary>
        public string PropertyValue {
            get;
            set;
        }
        /// <summary>
        /// 属性名
        /// </summary>
        public string PropertyName {
            get;
            set;
        }
        /// <summary>
        /// 属性值
        /// </summary>
        public string PropertyValueName {
            get;
            set;
        }
        /// <summary>
        /// 属性值+属性名
        /// </summary>
        public string PropertyValueAndName {
            // Stored, not computed from PropertyValue and PropertyName, so callers must set it and
            // keep it in step.
            get;
            set;
        }
    }
}
