/*
 * Sub-option tables pick which setting of a symbology is read or written. ID_SYM_OPTION goes with
 * ID_SYM and ID_NL_SYM_OPTION with ID_NL_SYM in the wrapper's get and set overloads, and each
 * member is sent as its int value.
 */
namespace ZalmeDor
{
    /// <summary>
    /// Implicit values run from ID_SYM_2DIGIT_ADDENDA = 0 to ID_SYM_POSTAL_CODE = 24, so
    /// ID_SYM_ENABLE_N_DISABLE is 12 and inserting a member shifts every later number.
    /// </summary>
    public enum ID_SYM_OPTION
    {
        ID_SYM_2DIGIT_ADDENDA = 0,

        ID_SYM_5DIGIT_ADDENDA,

        ID_SYM_ADDENDA_SEPARATOR,

        ID_SYM_ADDENDA_REQUIRED,

        ID_SYM_APPEND,

        ID_SYM_CODE39_FULL_ASCII,

        ID_SYM_CODE32_PHARMACEUTICAL,

        ID_SYM_CONCATENATION,

        ID_SYM_CHECK_DIGIT,

        ID_SYM_CHECK_CHAR,

        ID_SYM_DEFAULT,

        ID_SYM_GS1_EMULATION,

        ID_SYM_ENABLE_N_DISABLE,

        ID_SYM_UPCE0_ENABLE,

        ID_SYM_UPCE1_ENABLE,

        ID_SYM_EXPAND,

        ID_SYM_GS1_DATBAR_OUTPUT,

        ID_SYM_AUS_POST_INT,

        ID_SYM_ISBN,

        ID_SYM_MACRO_PDF,

        ID_SYM_MINIMUM,

        ID_SYM_MAXIMUM,

        ID_SYM_NUMBER_SYSTEM,

        ID_SYM_START_STOP,

        ID_SYM_POSTAL_CODE
    }

    /// <summary>
    /// Explicit values 0 to 39 fix each number regardless of order, and the two tables do not line
    /// up: enabling is 0 here but 12 in ID_SYM_OPTION.
    /// </summary>
    public enum ID_NL_SYM_OPTION
    {
        ID_NL_SYM_ENA = 0, //ENABLE

        ID_NL_SYM_DEF = 1, //DEFAULT

        ID_NL_SYM_1DC = 2, //1DCHECK

        ID_NL_SYM_2DC = 3, //2DCHECK

        ID_NL_SYM_PST = 4, //POSTAMBLE

        ID_NL_SYM_MIN = 5, //MIN

        ID_NL_SYM_MAX = 6, //MAX

        ID_NL_SYM_CHK = 7, //CHECK

        ID_NL_SYM_AD2 = 8, //ADDEN2

        ID_NL_SYM_AD5 = 9, //ADDEN5

        ID_NL_SYM_EXP = 10, //EXPAND

        ID_NL_SYM_REQ = 11, //REQUIRE

        ID_NL_SYM_290 = 12, //290

        ID_NL_SYM_378 = 13, //378

        ID_NL_SYM_414 = 14, //414

        ID_NL_SYM_434 = 15, //434

        ID_NL_SYM_977 = 16, //977

        ID_NL_SYM_978 = 17, //978

        ID_NL_SYM_979 = 18, //979

        ID_NL_SYM_EN0 = 19, //USEC_EN0

        ID_NL_SYM_EN1 = 20, //USEC_EN1

        ID_NL_SYM_PRE = 21, //PREAMBLE

        ID_NL_SYM_GS1 = 22, //GS1

        ID_NL_SYM_TSC = 23, //TSC

        ID_NL_SYM_ASC = 24, //ACS

        ID_NL_SYM_E32 = 25, //EN32

        ID_NL_SYM_S32 = 26, //ST32

        ID_NL_SYM_T32 = 27, //T32

        ID_NL_SYM_C32 = 28, //C32

        ID_NL_SYM_SCF = 29, //SCF

        ID_NL_SYM_UPC = 30, //UPC

        ID_NL_SYM_TCK = 31, //TCK

        ID_NL_SYM_T10 = 32, //TCCHK

        ID_NL_SYM_DOU = 33, //DOUBLE

        ID_NL_SYM_INV = 34, //INVERSE

        ID_NL_SYM_ENC = 35, //ENCRYPT

        ID_NL_SYM_ECI = 36, //ECI

        ID_NL_SYM_MOD = 37, //MODE

        ID_NL_SYM_MUL = 38, //MULTIPLE

        ID_NL_SYM_REC = 39 //RECTANGLE
    }

}
