/*
 * Carries the trip's id and the driver's name and image to the rating step.
 */
namespace Shared.Business.Components.Home.Rating
{
    /// <summary>The finished trip to rate.</summary>
    public class RatingParam
    {
        public string TripId { get; set; }
        public string DriverName { get; set; }
        public string DriverImage { get; set; }
    }
}
