using UnityEngine;
using Random = UnityEngine.Random;
using System;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.DevTools
{
    #region Interfaces ################################################################################################

    /// <summary>
    /// Interface for singleton classes that are loaded more than once (when reloading a scene).
    /// This allows to merge data of the first loaded instance into the new instance and kill the old one
    /// </summary>
    public interface IDTSingleton
    {
        /// <summary>
        /// Merge data of the doubleLoaded (A) into its instance (B).
        /// When called, A is scheduled to be removed in the next frame by calling DestroyImmediate().
        /// </summary>
        /// <param name="newInstance">new instance A - e.g. the singleton that was loaded again</param>
        /// <description>
        /// When finished, A will have all data merged into its original instance B which is kept alive
        /// </description>
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }

    /// <summary>
    /// Interface implemented by classes that can be pushed in a DTObjectPool
    /// </summary>
    public interface IPoolable
    {
        /// <summary>
        /// allows preparing the object before being pushed into the pool
        /// </summary>
        /// <description>
        /// Called by {@link DTObjectPool#Push}
        /// </description>
        void OnBeforePush();
        /// <summary>
        /// allows preparing the object after popped from the pool
        /// </summary>
        /// <description>
        /// Called by {@link DTObjectPool#Pop}
        /// </description>
        void OnAfterPop();
    }

    #endregion
}
