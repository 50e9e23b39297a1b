/*
 * Defines four numbered positions: top or bottom, in portrait or landscape.
 */
namespace AppodealAds.Unity.Api
{
    public enum AdPosition
    {
        TopPortrait = 0,
        BottomPortrait = 1,
        TopLandscape = 2,
        BottomLandscape = 3,
    }
}
