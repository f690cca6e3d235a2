/*
 * Maps a freight template reply nested three levels deep: data, then List, then each entry's
 * template object with its id and name.
 */
using System.Collections.Generic;
using JALDATRO.Common;
namespace JALDATRO.Response
{
    public class FreightTemplateListResponse : MELLEDORResponse
    {
        /// <summary>
        /// 运费详情
        /// </summary>        
        public FreightTemplateList data { get; set; }
    }

    #region 运费模板

    public class FreightTemplateList
    {
        /// <summary>
        /// 运费模板列表
        /// </summary>
        public IList<FreightTemplate> List { get; set; }
    }

    public class FreightTemplate
    {
        /// <summary>
        /// Each list entry wraps its fields in a "template" object rather than holding them
        /// directly, so code reads entry.template.id.
        /// </summary>
        public FreightTemplateItem template { get; set; }
    }

    public class FreightTemplateItem
    {
        /// <summary>
        /// 运费模板id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 运费模板名称
        /// </summary>
        public string template_name { get; set; }
    }

    #endregion
}
