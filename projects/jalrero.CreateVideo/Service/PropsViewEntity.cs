/*
 * Carries one item property as five settable strings with no logic; PropertyValueAndName is stored
 * on its own and is not computed from the other fields.
 */
namespace jalrero.CreateVideo.Service
{
    class PropsViewEntity
    {
        public string ProKey
        {
            get;
            set;
        }

        public string PropertyValue
        {
            get;
            set;
        }
        public string PropertyName
        {
            get;
            set;
        }
        public string PropertyValueName
        {
            get;
            set;
        }
        public string PropertyValueAndName
        {
            get;
            set;
        }
    }
}
