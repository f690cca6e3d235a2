/*
 * Carries a list of integer item ids together with a Weibo user name and password.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    public class ShortUrlViewEntity
    {
        public List<int> ItemIdList { get; set; }

        public string WeiboUserName { get; set; }

        public string WeiboPassword { get; set; }

    }
}
