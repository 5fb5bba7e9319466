/*
 * BloomScreenBlendMode pins Screen to 0 and Add to 1 explicitly, so reordering its members keeps
 * those numbers.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
