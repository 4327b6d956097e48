/*
 * Shapes and calls for trip ratings. GetRatingReasonController posts a star count to
 * api/rating/reasons and gets a list of reasons back. SendRatingController posts a full rating,
 * with star, reason ids, comment and tip, to api/rating/send; its answer's data is typed as
 * object.
 */
using System.Collections.Generic;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Rating
{
    public class RatingReasonModel
    {
        public int Id { get; set; }
        public string NameVi { get; set; }
    }

    public class RatingReasonRequest
    {
        public int Star { get; set; }
    }

    public class SendRatingRequest
    {
        public string TripId { get; set; }
        public string Phone { get; set; }
        public int Star { get; set; }
        public List<int> ReasonIds { get; set; }
        public string Comment { get; set; }
        public int Tip { get; set; }
    }

    public class GetRatingReasonController : BaseController<RatingReasonRequest, List<RatingReasonModel>>
    {
        protected override string Path => "api/rating/reasons";
    }

    public class SendRatingController : BaseController<SendRatingRequest, object>
    {
        protected override string Path => "api/rating/send";
    }
}
