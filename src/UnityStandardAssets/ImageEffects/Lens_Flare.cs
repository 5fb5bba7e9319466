/*
 * Both enums are numbered implicitly from 0, so Basic is 0 and Combined is 2, and reordering
 * members changes their numbers.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }

    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }
}
