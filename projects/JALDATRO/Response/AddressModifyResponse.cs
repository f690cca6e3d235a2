/*
 * Adds an error number and a message, both strings, to the inherited reply members.
 */
using JALDATRO.Common;
using System;

namespace JALDATRO.Response
{
    public class AddressModifyResponse : MELLEDORResponse
    {
        public String err_no { get; set; }

        public String message { get; set; }
    }
}
