/*
 * Two symbology tables supply the symbology argument of the scanner wrapper's SetSymValue and
 * GetSymValue overloads, and each member is passed to the native library as its int value. ID_SYM
 * pairs with ID_SYM_OPTION and ID_NL_SYM with ID_NL_SYM_OPTION. The overload, picked by enum type,
 * decides which table's numbering is sent.
 */
namespace ZalmeDor
{
    /// <summary>
    /// Values run implicitly from ID_ALL = 0 to ID_KOREA_POST = 41, so inserting or reordering a
    /// member renumbers every later one and changes what the native call receives.
    /// </summary>
    public enum ID_SYM
    {
        ID_ALL = 0,

        // 1D

        ID_CODABAR,

        ID_CODE39,

        ID_INT25,

        ID_NEC25,

        ID_CODE93,

        ID_STRAIGHT25_IND,

        ID_STRAIGHT25,

        ID_MATRIX25,

        ID_CODE11,

        ID_CODE128,

        ID_ISBT,

        ID_GS1_128,

        ID_UPCA_OP,

        ID_UPCA,

        ID_UPCE,

        ID_EAN13,

        ID_EAN8,

        ID_MSI,

        ID_GS1_DATABAR_OMNI,

        ID_GS1_DATABAR_LIMIT,

        ID_GS1_DATABAR_EXPAND,

        // 2D
        ID_TRIOPTIC_CODE,

        ID_CODABLOCK_A,

        ID_CODABLOCK_F,

        ID_PDF417,

        ID_MICRO417,

        ID_GS1_COMPOSITE_CODE,

        ID_GS1_EMULATION,

        ID_TCIF,

        ID_QRCODE,

        ID_DATAMATRIX,

        ID_MAXICODE,

        ID_AZTEC,

        ID_HANXIN,

        ID_COUPON, 

        ID_POSTAL_2D,

        ID_PLNET_CODE_CHECK,

        ID_POSTNET_CHECK,

        ID_AUS_INTERPRETATION,

        ID_CHINA_POST,

        ID_KOREA_POST
    }

    /// <summary>
    /// The same number means a different code in each table: ID_NL_CODE128 is 1 here, while 1 is
    /// ID_CODABAR in ID_SYM. The trailing comments record each implicit value and must be kept in
    /// step with the member order.
    /// </summary>
    public enum ID_NL_SYM
    {
        ID_NL_ALL = 0,

        // 1D

        ID_NL_CODE128, //1

        ID_NL_EAN8, //2

        ID_NL_EAN13, //3

        ID_NL_UPCE, //4

        ID_NL_UPCA, //5

        ID_NL_COUPON, //6

        ID_NL_INT25, //7

        ID_NL_ITF14, //8

        ID_NL_ITF6, //9

        ID_NL_MATRIX25,//10

        ID_NL_CODE39,//11

        ID_NL_CODABAR,//12

        ID_NL_CODE93,//13

        ID_NL_CHIANPOST25,//14

        ID_NL_GS1_128,//15

        ID_NL_RSS,//16

        ID_NL_CPT,//17

        ID_NL_CODE11,//18

        ID_NL_ISBN,//19

        ID_NL_ISSN,//20

        ID_NL_INDUSTRIAL25,//21

        ID_NL_STANDARD25,//22

        ID_NL_PLESSEYLY,//23

        ID_NL_MSI_PLESSEY, //24

        ID_NL_AIM128, //25

        ID_NL_ISBT128, //26

        // 2D

        ID_NL_CODE49, //27

        ID_NL_CODE16k, //28

        ID_NL_PDF417, //29

        ID_NL_MICORPDF417, //30

        ID_NL_QRCODE, //31

        ID_NL_MICROQRCODE, //32

        ID_NL_AZTEC, //33

        ID_NL_DATAMATRIX, //34

        ID_NL_MAXICODE, //35

        ID_NL_CHINESSS_SESIBLE_CODE, //36

        ID_NL_GMCODE, //37

        ID_NL_CODEONE, //38

        ID_NL_USPSPOSTNET,//39

        ID_NL_USPSINTELL_MAIL,//40

        ID_NL_ROYAL_MAIL,//41

        ID_NL_PLANET,//42

        ID_NL_KIX_POST,//43

        ID_NL_AUSTRALIAN_POSTTAL,//44

        // OCR

        ID_NL_SPECIFIC_OCR_B,//45

        ID_NL_PASSPORT_OCR//46
    }
}
