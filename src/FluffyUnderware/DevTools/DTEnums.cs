/*
 * DTMessageType reserves None at 0, which puts Info at 1 and Error at 3.
 */
namespace FluffyUnderware.DevTools
{
    public enum DTMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    public enum DTValueClamping
    {
        None,
        Min,
        Max,
        Range
    }
}
