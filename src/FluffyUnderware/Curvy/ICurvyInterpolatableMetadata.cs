using UnityEngine;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// A ICurvyInterpolatableMetadata interface
    /// </summary>
    /// <typeparam name="U"></typeparam>
    public interface ICurvyInterpolatableMetadata<U> : ICurvyMetadata, ICurvyInterpolatableMetadata
    {
        /// <summary>
        /// interpolates Value between the given value of a and b.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="f"></param>
        /// <returns>A interpolated ICurvyMetadata object</returns>
        U Interpolate(ICurvyMetadata b,float f);
    }

    /// <summary>
    /// A ICurvyMetadata that can be interpolated
    /// </summary>
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        /// <summary>
        /// Geth the Value
        /// </summary>
        System.Object Value { get; }
        /// <summary>
        /// Interpolates Value between the given value of a and b.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="f"></param>
        /// <returns>A interpolated System.Object object</returns>
        System.Object InterpolateObject(ICurvyMetadata b, float f);
    }
}
