using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Generator
{
    #region ## Interfaces ##################################################################################

    /// <summary>
    /// Interface for modules that load Resources
    /// </summary>
    public interface ICGResourceCollection
    {
        /// <summary>
        /// Item Count
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Items
        /// </summary>        
        UnityEngine.Component[] ItemsArray { get; }
    }

    /// <summary>
    /// Interface for specialisized modules that provide "external" inputs based on UIN
    /// </summary>
    public interface IExternalInput
    {
        /// <summary>
        /// Whether the output supports IPE
        /// </summary>
        bool SupportsIPE { get; }
    }

    /// <summary>
    /// Interface that marks modules that process data on request
    /// </summary>
    public interface IOnRequestProcessing
    {
        /// <summary>
        /// Request processing of data based on Requests
        /// </summary>
        /// <param name="requestedBy"></param>
        /// <param name="requestedSlot"></param>
        /// <param name="requests"></param>
        /// <returns></returns>
        FluffyUnderware.Curvy.Generator.CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }

    /// <summary>
    /// Extends IOnRequestProcessing, so an implementer also has to answer OnSlotDataRequest as well
    /// as report PathLength and PathIsClosed.
    /// </summary>
    public interface IOnRequestPath : IOnRequestProcessing
    {
        /// <summary>
        /// The internal calculated PathLength 
        /// </summary>
        float PathLength { get; }
        /// <summary>
        /// The possibly internal calculated PathIsClosed value
        /// </summary>
        bool PathIsClosed { get; }
    }


    #endregion
}
