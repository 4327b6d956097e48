/*
 * Carries a card lookup's status, message and card into MemberCardViewModel.LoadSucceed.
 */
using Shared.Connect.Controller.Card;

namespace Shared.Business.Components.MemberCard
{
    public class MemberCardParam
    {
        public CardPaymentStatus Status { get; set; }
        public string Message { get; set; }
        public MemberCardV7Model AssociateCard { get; set; }

    }
}
