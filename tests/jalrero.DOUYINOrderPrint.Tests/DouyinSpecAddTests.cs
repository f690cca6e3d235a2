using JALDATRO.Common;
using JALDATRO.Response;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// The answer of spec.add, read as the client reads it (MELLEDORParser.ParseToJson).
    /// </summary>
    public class DouyinSpecAddTests
    {
        [Fact]
        public void ASpecAddAnswerWithIdsBeyondInt32IsRead()
        {
            ProductSpecAddResponse rsp = new MELLEDORParser().ParseToJson<ProductSpecAddResponse>(
                "{\"err_no\":0,\"message\":\"success\",\"data\":{\"id\":11,\"name\":\"颜色尺码\",\"Specs\":[{\"id\":3000000001,\"spec_id\":3000000000,\"name\":\"颜色\",\"pid\":0,\"is_leaf\":0," +
                "\"values\":[{\"id\":3000000002,\"spec_id\":3000000000,\"name\":\"白\",\"pid\":3000000001,\"is_leaf\":1,\"status\":1}]}]}}");
            Assert.Equal(3000000001L, rsp.data.Specs[0].id);
            Assert.Equal(3000000002L, rsp.data.Specs[0].values[0].id);
        }
    }
}
