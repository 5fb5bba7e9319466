using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Reference mode for CurvyGenerator.ReferenceMode
    /// </summary>
    public enum CGReferenceMode { Source, Self }
}
