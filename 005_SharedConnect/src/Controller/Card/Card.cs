/*
 * Data shapes for the member card calls, plus the member rank enum in the parent namespace.
 * Requests build on one another: CustGetCardDetailV6Request carries Mobile and Password, V4 adds
 * UserName, V5 adds nothing, and ChangePinRequest adds the serial and both PINs. The V4, V5 and V6
 * controllers all answer with one card and its colours. V7 answers with an associate card and a
 * list of cards. Every controller goes through BaseController to its own path under api/card.
 */
using System.Collections.Generic;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller
{
    public enum MemberRankEnum
    {
        /// <summary>
        /// Zero is the default, so a card whose JSON has no rank reads as Normal.
        /// </summary>
        Normal = 0,
        Silver = 1,
        Gold = 2,
        Platinum = 3
    }
}

namespace Shared.Connect.Controller.Card
{
    /// <summary>The card's state at the server; the default value means the server sent none.</summary>
    public enum CardPaymentStatus
    {
        Unset = 0,
        Success = 1,
        CardNotExist = 2,
        CardLocked = 3,
        InvalidDateExpire = 4,
        HaveMultipleCardButNoneMatching = 5
    }

    public enum CardPaidMethod
    {
        /// <summary>
        /// Zero is the default, so a missing PaidMethod reads as Prepaid.
        /// </summary>
        Prepaid = 0,
        DebtFee = 1
    }

    /// <summary>Card colours and labels that the partner's admin set at the server.</summary>
    public class CardColorSet
    {
        public string TextColor { get; set; }
        public string AccountBgColor { get; set; }
        public string CardColor { get; set; }
        public string VipLabel { get; set; }
        public string RankLabel { get; set; }
    }

    public class MemberCardV4Model
    {
        public string Mobile { get; set; }
        public int CompanyId { get; set; }
        public string Birthday { get; set; }
        public string Email { get; set; }
        public int Gender { get; set; }
        public int Money { get; set; }
        public string Note { get; set; }
        public string Serial { get; set; }
        public int BonusMoney { get; set; }
        public int CardId { get; set; }
        public int ContractId { get; set; }
        public int CurrentMoney { get; set; }
        /// <summary>Unix time in milliseconds; 0 when the card has none.</summary>
        public long ExpireDate { get; set; }
        /// <summary>
        /// Nullable: an absent or null JSON value stays null, which is kept apart from false.
        /// </summary>
        public bool? IsPin { get; set; }
        public bool IsUnlimited { get; set; }
        public int LimitMoney { get; set; }
        public CardPaidMethod PaidMethod { get; set; }
        public int PartnerId { get; set; }
        public string PartnerName { get; set; }
        public string PaymentPin { get; set; }
        public string SummaryInfo { get; set; }
        public int TimeUsed { get; set; }
        public string CardOwnerName { get; set; }
        /// <summary>
        /// Nullable like IsPin, so a missing value is null rather than false.
        /// </summary>
        public bool? IsGiftMoney { get; set; }
        /// <summary>
        /// The qualified name reaches the enum declared at the top of this file in
        /// Shared.Connect.Controller, since the property bears the same name as its type.
        /// </summary>
        public Controller.MemberRankEnum MemberRankEnum { get; set; }
        public string QRCode { get; set; }
        public bool IsCardTypeShow { get; set; }
    }

    public class MemberCardV7Model : MemberCardV4Model
    {
        /// <summary>
        /// In the V7 answer each card carries its own colours, while the V4 answer sends one
        /// ServerColorSet beside its single card.
        /// </summary>
        public CardColorSet CardColor { get; set; }
    }

    public class MemberCardConfig
    {
        public bool IsAdd { get; set; }
        public bool IsAssociate { get; set; }
    }

    public class CustGetCardDetailV6Request
    {
        public string Mobile { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Inherits Mobile and Password, so its JSON has those two fields plus UserName.
    /// </summary>
    public class CustGetCardDetailV4Request : CustGetCardDetailV6Request
    {
        public string UserName { get; set; }
    }

    /// <summary>
    /// Adds no fields, so it serializes exactly as the V4 request; only the controller and path
    /// differ.
    /// </summary>
    public class CustGetCardDetailV5Request : CustGetCardDetailV4Request
    {
    }

    public class CustGetCardDetailV4Response
    {
        public CardPaymentStatus Status { get; set; }
        public string Message { get; set; }
        public MemberCardV4Model CardDetail { get; set; }
        public CardColorSet ServerColorSet { get; set; }
    }

    public class CustGetCardDetailV7Response
    {
        public CardPaymentStatus Status { get; set; }
        public string Message { get; set; }
        public MemberCardConfig Config { get; set; }
        public MemberCardV7Model AssociateCard { get; set; }
        public List<MemberCardV7Model> CardDetails { get; set; }
    }

    /// <summary>
    /// Inherits Mobile and Password, so a PIN change sends the account pair together with the card
    /// serial and both PINs.
    /// </summary>
    public class ChangePinRequest : CustGetCardDetailV6Request
    {
        public string Serial { get; set; }
        public string CurrentPin { get; set; }
        public string NewPin { get; set; }
    }

    public class CustGetCardDetailV4Controller : BaseController<CustGetCardDetailV4Request, CustGetCardDetailV4Response>
    {
        protected override string Path => "api/card/v4";
    }

    /// <summary>
    /// Takes the V5 request but answers with the same V4 response shape.
    /// </summary>
    public class CustGetCardDetailV5Controller : BaseController<CustGetCardDetailV5Request, CustGetCardDetailV4Response>
    {
        protected override string Path => "api/card/v5";
    }

    /// <summary>
    /// Its request has no UserName, only Mobile and Password, and it still answers with the V4
    /// response.
    /// </summary>
    public class CustGetCardDetailV6Controller : BaseController<CustGetCardDetailV6Request, CustGetCardDetailV4Response>
    {
        protected override string Path => "api/card/v6";
    }

    /// <summary>
    /// Reuses the V6 request, but the answer has the V7 shape with an associate card and a card
    /// list.
    /// </summary>
    public class CustGetCardDetailV7Controller : BaseController<CustGetCardDetailV6Request, CustGetCardDetailV7Response>
    {
        protected override string Path => "api/card/v7";
    }

    /// <summary>
    /// TResponse is object, so OnComplete gets whatever Data deserializes to, or null when the
    /// answer has none; success or failure is the real result.
    /// </summary>
    public class ChangePinController : BaseController<ChangePinRequest, object>
    {
        protected override string Path => "api/card/pin";
    }
}
