using UnityEngine;
using FluffyUnderware.Curvy.Utils;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Generator
{
    #region INTERFACES ###################################################################################

    /// <summary>
    /// Interface that allows loading/unloading resources from ProjectSettings
    /// </summary>
    public interface ICGResourceLoader
    {
        /// <summary>
        /// Create an instance of the resource
        /// </summary>
        /// <param name="module">CGModule that wants to create a resource</param>
        /// <param name="context">serialized context string</param>
        /// <returns></returns>
        UnityEngine.Component Create(CGModule module, string context);
        /// <summary>
        /// Destroys a resource
        /// </summary>
        /// <param name="module">CGModule that wants to destroy a resource</param>
        /// <param name="obj">resource to destroy</param>
        /// <param name="context">serialized context string</param>
        /// <param name="kill">if true: free/destroy the resource. If false: only unload it</param>
        void Destroy(CGModule module, UnityEngine.Component obj, string context, bool kill);
    }

    #endregion
}
