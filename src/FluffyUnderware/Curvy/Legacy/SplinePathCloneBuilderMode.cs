/*
 * Two clone modes, numbered implicitly: CloneIndividual is 0 and CloneGroup is 1.
 */
namespace FluffyUnderware.Curvy.Legacy
{
    public enum SplinePathCloneBuilderMode
    {
        CloneIndividual,
        CloneGroup
    }
}
