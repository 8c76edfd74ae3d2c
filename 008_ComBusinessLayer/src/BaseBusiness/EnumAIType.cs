/*
 * Selects an AI backend by integer value; None is 0.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumAIType
    {
        None = 0,
        YouTu = 1,
        CZLAI = 2,
        BZAI = 3,
        YouTuNew = 4,
        ShiFang = 5,
        SanQingNiao = 6
    }
}
