/*
 * Fixed user-facing English texts for the button, account, member card and rating screens. As
 * const fields they are copied into each assembly that uses them when that assembly is built. A
 * changed text therefore only appears after those assemblies are rebuilt.
 */
namespace Shared.Core.Resources
{
    public static class Strings
    {
        public const string BtnCall = "Call";
        public const string BtnCancel = "Cancel";
        public const string BtnUpdate = "Update";
        public const string Hotline = "Hotline";
        /// <summary>
        /// Ends with a single ellipsis character, not three dots.
        /// </summary>
        public const string Waiting = "Please wait…";
        public const string UserEditInfo = "Edit account";
        public const string PhoneNumber = "Phone number";
        /// <summary>
        /// A mask shown in place of the password; it is never the real value.
        /// </summary>
        public const string Password = "******";
        public const string Gender = "Gender";
        public const string UserRefcodeDefaultOfOther = "Referrer code";
        public const string YourRefCode = "Your referral code";
        public const string LockedStatus = "Locked";
        public const string ContactSupport = "Contact support";
        /// <summary>
        /// These four texts report member card lookup failures: load failure, unknown phone, locked
        /// card and expired card.
        /// </summary>
        public const string CustGetCardDetailFail = "Cannot load the member card.";
        public const string MemberCardNotExist = "No member card belongs to this phone number.";
        public const string MemberCardLock = "This member card is locked.";
        public const string MemberCardTimeNotValid = "This member card has expired.";
        public const string CardNotAssociateWithAppNotify = "Your cards are not linked to this account yet.";
        public const string CardScanQrCode = "Scan QR code";
        public const string TopUpToCard = "Top up card";
        public const string GiftMoney = "Gift money";
        public const string MemberCardHistory = "Card history";
        public const string ChangePinTitle = "Change PIN";
        public const string PaymentPinInfo = "Payment PIN";
        public const string RankSilver = "Silver";
        public const string RankGold = "Gold";
        public const string RankPlatinum = "Platinum";
        /// <summary>
        /// The rating screen's texts, from the title to the send button.
        /// </summary>
        public const string RatingTitle = "Rate your trip";
        public const string AskRatingLabel = "How was your driver?";
        public const string RatingCommentPlaceholder = "Write a comment";
        public const string TipLabel = "Tip your driver";
        public const string InputMoney = "Other amount";
        public const string TipHint = "Tips go to the driver in full.";
        public const string RatingBtnSend = "Send";
    }
}
