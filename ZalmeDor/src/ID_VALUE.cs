/*
 * Names 0 as off and 1 as on; casting gives these ints.
 */
namespace ZalmeDor
{
    public enum ID_VALUE
    {
        ID_VALUE_OFF = 0,
        ID_VALUE_ON = 1
    }
}
