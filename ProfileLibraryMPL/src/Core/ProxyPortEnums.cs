/*
 * Profiling engine settings the option items carry: black generation curve, ink colour space,
 * ICC version, and type and subtype of the printed profiling target.
 */
namespace ProxyPort
{
    public enum mgBlackGeneration { MG_NONE, MG_LIGHT, MG_MEDIUM, MG_HEAVY, MG_UCR }

    public enum mgColorSpace { MG_COLORSPACE_CMYK, MG_COLORSPACE_5_COLOR, MG_COLORSPACE_6_COLOR, MG_COLORSPACE_7_COLOR, MG_COLORSPACE_8_COLOR }

    public enum mgIccVersion { MG_ICCVERSION_2, MG_ICCVERSION_4 }

    public enum mgOutputTargetType { MG_TGT_STD, MG_TGT_ECI2002, MG_TGT_T87_3, MG_TGT_T87_4 }

    // Starts at 0, so the items' "no subtype" value -1 never matches a subtype.
    public enum mgOutputTargetSubtype { MG_TGT_SINGLE_PAGE, MG_TGT_TWO_PAGE1, MG_TGT_TRI_PAGE, MG_TGT_FOUR_PAGE, MG_TGT_SEVEN_PAGE }
}
