/*
 * Holds six string auto-properties, each null until set. Nothing here derives digest from the
 * others, so the caller must fill the properties and keep them consistent.
 */
namespace Base
{
    public class SignParams
    {

        public string parternID
        {
            get;
            set;
        }

        public string serviceType
        {
            get;
            set;
        }

        public string partnerKey
        {
            get;
            set;
        }

        public string digest
        {
            get;
            set;
        }

        public string bizData
        {
            get;
            set;
        }

        public string msgId
        {
            get;
            set;
        }

    }
}
