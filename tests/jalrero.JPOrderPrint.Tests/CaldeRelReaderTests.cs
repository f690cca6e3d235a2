using System.Collections;
using System.Collections.Generic;
using CaldeRel.Parser;
using Xunit;

namespace jalrero.JPOrderPrint.Tests
{
    /// <summary>
    /// The JSON reader of the Juanpi client: a field holding an array of plain values comes back as the typed list of them.
    /// </summary>
    public class CaldeRelReaderTests
    {
        [Fact]
        public void AnArrayOfStringsIsReadAsTheListOfThem()
        {
            IDictionary json = new Hashtable { { "express_nos", new ArrayList { "YT1001", "YT1002" } } };

            IList list = new MJsonReader(json).GetListObjects("express_nos", "express_no", typeof(string), null);

            Assert.Equal(new List<string> { "YT1001", "YT1002" }, list);
        }
    }
}
