// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): the field kinds. The item modules name each kind in several ways; every name they use is here, equal to its kind.

namespace RENRAFEN.Schema.Enums
{
    public enum FieldTypeEnum
    {
        Input = 0,
        SingleCheck = 1,
        MultiCheck = 2,
        Complex = 3,
        MultiComplex = 4,
        Label = 5,

        INPUT = Input, InputField = Input, InputFieldType = Input, SingleLine = Input, TextField = Input, SimpleMode = Input,
        // the free-text members of a prop_extend_ group (prop_image, an alias ...)
        PROPERTY = Input,
        SINGLECHECK = SingleCheck, SINGLE_CHECK = SingleCheck, SingleCheckField = SingleCheck, SingleCheckFieldType = SingleCheck,
        SingleSelectionFieldType = SingleCheck,
        MULTI_CHECK = MultiCheck, Multi = MultiCheck,
        // "FieldType == 3 --> PropertyField" (TmallProductConvertService)
        CompoundMode = Complex, PropertyField = Complex,
        MULTI_COMPLEX = MultiComplex, MultiComplexFieldType = MultiComplex,
        // TransTaobaoToTmallService reads its prop_extend_ groups under this name as multi-complex fields
        COMPLEX = MultiComplex,
    }
}
