// Stand-in for the outside ad SDK's banner size type: written from this game's calls, not the
// vendor's code. Only named by AdSourceAgent.loadBanner, which ignores it; no values are used.
public enum BannerType
{
}
