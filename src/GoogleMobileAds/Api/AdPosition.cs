namespace GoogleMobileAds.Api
{
    /// Represents the placement of a banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// Values are implicit, 0 to 6 in declaration order; reordering changes them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
