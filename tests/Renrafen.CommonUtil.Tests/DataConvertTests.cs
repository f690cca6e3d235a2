using System;
using Xunit;

namespace Renrafen.CommonUtil.Tests
{
    public class DataConvertTests
    {
        [Fact]
        public void GoodInputConverts()
        {
            Assert.Equal(12, DataConvert.ToInt("12"));
            Assert.Equal(12, DataConvert.ToInt(" 12 "));
            Assert.Equal(7, DataConvert.ToInt(7L));
            Assert.Equal(1, DataConvert.ToInt(true));
            Assert.Equal(20201231235959L, DataConvert.ToLong("20201231235959"));
            Assert.Equal(86400L, DataConvert.ToLong(86400.0));
            Assert.Equal(1.5m, DataConvert.ToDecimal("1.5"));
            Assert.Equal(2.25d, DataConvert.ToDouble("2.25"));
            Assert.Equal((short)3, DataConvert.ToShort("3"));
            Assert.Equal("abc", DataConvert.ToString("abc"));
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), DataConvert.ToDateTime("2020-01-02 03:04:05"));
        }

        [Fact]
        public void BooleanReadsBitNumberAndText()
        {
            Assert.True(DataConvert.ToBoolean("True"));
            Assert.True(DataConvert.ToBoolean("true"));
            Assert.True(DataConvert.ToBoolean("1"));
            Assert.True(DataConvert.ToBoolean(1));
            Assert.True(DataConvert.StrToBool("True"));
            Assert.False(DataConvert.ToBoolean("0"));
            Assert.False(DataConvert.ToBoolean("False"));
            Assert.False(DataConvert.ToBoolean("abc"));
            Assert.False(DataConvert.ToBoolean(null));
            Assert.False(DataConvert.ToBoolean(DBNull.Value));
        }

        [Fact]
        public void MissingOrBadInputGivesTheTypeDefault()
        {
            foreach (object bad in new object[] { null, DBNull.Value, "", "abc", "1x" })
            {
                Assert.Equal(0, DataConvert.ToInt(bad));
                Assert.Equal(0L, DataConvert.ToLong(bad));
                Assert.Equal(0m, DataConvert.ToDecimal(bad));
                Assert.Equal(0d, DataConvert.ToDouble(bad));
                Assert.Equal(DateTime.MinValue, DataConvert.ToDateTime(bad));
            }
            Assert.Equal(0, DataConvert.ToInt("99999999999"));
            Assert.Equal(string.Empty, DataConvert.ToString(null));
            Assert.Equal(string.Empty, DataConvert.ToString(DBNull.Value));
        }
    }
}
