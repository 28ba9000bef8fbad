/*
 * Names three coverage shapes as byte values 1 to 3; no member has the default value 0.
 */
namespace WeldeNor
{
    public enum EBMA360CoveragePattern : byte
    {
        Circle = 1,
        Rectangle = 2,
        SemiCircle = 3
    }
}
