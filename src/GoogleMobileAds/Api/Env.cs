namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Defines common publisher ad positions.
    /// </summary>
    public enum AdPosition
    {
		/// <summary>
        /// Anchored to top edge of container view containing the banner view.
        /// </summary>
        Top,

        /// <summary>
        /// Anchored to bottom edge of container view containing the banner view.
        /// </summary>
        Bottom,

        /// <summary>
        /// Anchored to top left edge of container view.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Anchored to top right edge of container view.
        /// </summary>
        TopRight,

        /// <summary>
        /// Anchored to bottom left edge of container view.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Anchored to Bottom right edge of container view.
        /// </summary>
        BottomRight,
    }

    /// <summary>
    /// Specifies a gender for purposes of ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
