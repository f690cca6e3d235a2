// Renrafen.Tool.ComModule.DbEntity.Sp_property: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads and writes, written from its callers.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_property
    {

        /// <summary>
        /// The rows of the same property (a multi-value property), gathered before upload; not a column.
        /// </summary>
        public IList<Sp_property> ChildSpPorpertyList { get; set; } = new List<Sp_property>();
    }
}
