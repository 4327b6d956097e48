/*
 * Two trip kinds stored as integers: taxi is 0, long trip 1.
 */
namespace Shared.Connect.Constant
{
    public enum BookTripType
    {
        Taxi = 0,
        LongTrip = 1
    }
}
