using System;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    public class LogisticsCompanyTests
    {
        [Fact]
        public void EveryCompanyOfTheListMapsToItsCodeAndUnknownIdsToSF()
        {
            foreach (LogisticsCompanyEnum company in Enum.GetValues(typeof(LogisticsCompanyEnum)))
            {
                Assert.Equal(company.ToString(), LogisticsCompanyGetter.GetLogisticsCompany((int)company));
            }
            Assert.Equal("GTO", LogisticsCompanyGetter.GetLogisticsCompany(54));
            Assert.Equal("SF", LogisticsCompanyGetter.GetLogisticsCompany(9999));
        }

        [Fact]
        public void CompanyCodesMapToTheirWaybillServiceIdsAndOthersToZero()
        {
            Assert.Equal("101", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode(LogisticsCompanyGetter.GetLogisticsCompany((int)LogisticsCompanyEnum.YTO)));
            Assert.Equal("505", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode("SF"));
            Assert.Equal("200143", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode("GTO"));
            Assert.Equal("5000000110730", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode("DBKD"));
            Assert.Equal("0", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode("HTKY"));
            Assert.Equal("0", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode("yto"));
            Assert.Equal("0", LogisticsCompanyIDGetter.GetLogisticsCompanyIDByCode(null));
        }
    }
}
