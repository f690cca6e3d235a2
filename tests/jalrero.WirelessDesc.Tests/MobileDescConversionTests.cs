using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;
using Xunit;

namespace jalrero.WirelessDesc.Tests
{
    /// <summary>
    /// The rules by which the tool's CreateMobileDescService turns an item's PC description into its mobile description
    /// (DownloadContentPic.GetMobileDesc, with the pictures it downloaded and the words the user filters).
    /// </summary>
    public class MobileDescConversionTests
    {
        [Fact]
        public void PicturesBecomeImgPartsAndTheTextBetweenThemTxtPartsInTheirOrder()
        {
            string pc = "<p>纯棉&amp;透气</p><img src=\"C:/pic/1.jpg\"/><div><b>尺码</b> 见图</div><img src=\"http://img.example/2.jpg\"><p> </p>";
            // A picture downloaded to a local file is named by its address on the web; one not downloaded keeps its own.
            Dictionary<string, string> downloaded = new Dictionary<string, string> { { "C:/pic/1.jpg", "http://img.example/1.jpg" } };

            string mobile = DownloadContentPic.GetMobileDesc(1, pc, "m/", downloaded, false, false, null);

            Assert.Equal("<txt>纯棉&amp;透气</txt><img>http://img.example/1.jpg</img><txt>尺码 见图</txt><img>http://img.example/2.jpg</img>", mobile);
            Assert.Equal(string.Empty, DownloadContentPic.GetMobileDesc(1, "", "m/", null, false, false, null));
        }

        [Fact]
        public void FilteredWordsAreTakenOutOfTheTextOnlyWhenFilteringIsOn()
        {
            string pc = "<p>淘宝热卖 军队同款</p>";
            Assert.Equal("<txt>热卖 同款</txt>", DownloadContentPic.GetMobileDesc(1, pc, "m/", null, false, true, "军队,警察,治愈,淘宝"));
            Assert.Equal("<txt>淘宝热卖 军队同款</txt>", DownloadContentPic.GetMobileDesc(1, pc, "m/", null, false, false, "军队,警察,治愈,淘宝"));
        }
    }
}
