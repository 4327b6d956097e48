/*
 * Fetches the signed-in user's member card from the server and can check the result before passing
 * it on. GetMemberCard and GetMemberCardNoValidate both go through GetCustGetCardDetail, which
 * picks one versioned request from the enabled API version. Older responses are rebuilt as the V7
 * response type, so callers see one shape. Request failures go to ShowError, which either forwards
 * them to the caller's error callback or shows a dialog that offers a call.
 * CheckMemberCardWhenNotExist maps the card status to a message, then lets the caller continue,
 * opens a create or associate page, or shows a dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.MemberCard.AssociateCard;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;

namespace Shared.Business.Components.MemberCard
{
public static class MemberCardUtils
{
    /// <summary>
    /// Passes the response to complete only when CheckMemberCardWhenNotExist accepts it. Otherwise
    /// that check has already opened a page or a dialog, and complete is not called.
    /// </summary>
    public static void GetMemberCard(System.Action<CustGetCardDetailV7Response> complete, bool isWaiting = true, System.Action<ErrorCode, HttpResponseNoData> error = null)
    {
        GetCustGetCardDetail(response =>
        {
            if (CheckMemberCardWhenNotExist(response))
            {
                complete?.Invoke(response);
            }
        }, error, isWaiting);
    }
    
    /// <summary>
    /// Hands every successful response to complete without checking it, so status handling is left
    /// to the caller. Here error comes before isWaiting, unlike in GetMemberCard.
    /// </summary>
    public static void GetMemberCardNoValidate(System.Action<CustGetCardDetailV7Response> complete, System.Action<ErrorCode, HttpResponseNoData> error = null, bool isWaiting = true)
    {
        GetCustGetCardDetail(response => complete?.Invoke(response), error, isWaiting);
    }
    
    /// <summary>
    /// Version checks run newest first, so the first enabled version wins. If none of the three is
    /// enabled, the V4 request is used.
    /// </summary>
    private static async void GetCustGetCardDetail(
        System.Action<CustGetCardDetailV7Response> complete,
        System.Action<ErrorCode, HttpResponseNoData> error = null, 
        bool isWaiting = true)
    {
        if (VersionApiExtension.IsEnable(VersionApi.V2024110400))
        {
            GetCustGetCardDetailV7(complete, error, isWaiting);
            return;
        }
        if (VersionApiExtension.IsEnable(VersionApi.V2024081900))
        {
            GetCustGetCardDetailV6(complete, error, isWaiting);
            return;
        }
        if (VersionApiExtension.IsEnable(VersionApi.V2024060400))
        {
            GetCustGetCardDetailV5(complete, error, isWaiting);
            return;
        }
        GetCustGetCardDetailV4(complete, error, isWaiting);
    }
    
    private static async void GetCustGetCardDetailV4(
        System.Action<CustGetCardDetailV7Response> complete,
        System.Action<ErrorCode, HttpResponseNoData> error = null, 
        bool isWaiting = true)
    {
        // UserName and Mobile both take the session user's phone, and Password takes the stored
        // password.
        var request = new CustGetCardDetailV4Request()
        {
            UserName = SessionStore.User.Phone,
            Mobile = SessionStore.User.Phone,
            Password = SessionStore.User.Password
        };
        // The V4 and V5 calls set one retry, while the V6 and V7 calls set none. On success the
        // response is converted to the V7 shape before complete runs.
        await new CustGetCardDetailV4Controller()
            .IsWaiting(isWaiting)
            .SetRetry(1)
            .OnSubscribe(request)
            .OnError((i, response) => ShowError(i, response, error))
            .OnComplete(response => complete?.Invoke(ConvertResponse4To7(response)));
    }
    
    private static async void GetCustGetCardDetailV5(
        System.Action<CustGetCardDetailV7Response> complete,
        System.Action<ErrorCode, HttpResponseNoData> error = null, 
        bool isWaiting = true)
    {
        var request = new CustGetCardDetailV5Request()
        {
            UserName = SessionStore.User.Phone,
            Mobile = SessionStore.User.Phone,
            Password = SessionStore.User.Password
        };
        await new CustGetCardDetailV5Controller()
            .IsWaiting(isWaiting)
            .SetRetry(1)
            .OnSubscribe(request)
            .OnError((i, response) => ShowError(i, response, error))
            .OnComplete(response => complete?.Invoke(ConvertResponse4To7(response)));
    }
    
    private static async void GetCustGetCardDetailV6(
        System.Action<CustGetCardDetailV7Response> complete,
        System.Action<ErrorCode, HttpResponseNoData> error = null, 
        bool isWaiting = true)
    {
        // The V6 request has no UserName and sends only the phone and password.
        var request = new CustGetCardDetailV6Request()
        {
            Mobile = SessionStore.User.Phone,
            Password = SessionStore.User.Password
        };
        await new CustGetCardDetailV6Controller()
            .IsWaiting(isWaiting)
            .OnSubscribe(request)
            .OnError((i, response) => ShowError(i, response, error))
            .OnComplete(response => complete?.Invoke(ConvertResponse4To7(response)));
    }
    
    private static async void GetCustGetCardDetailV7(
        System.Action<CustGetCardDetailV7Response> complete,
        System.Action<ErrorCode, HttpResponse<CustGetCardDetailV7Response>> error = null, 
        bool isWaiting = true)
    {
        var request = new CustGetCardDetailV6Request()
        {
            Mobile = SessionStore.User.Phone,
            Password = SessionStore.User.Password
        };
        // The V7 response already has the target shape and goes to complete unchanged.
        await new CustGetCardDetailV7Controller()
            .IsWaiting(isWaiting)
            .OnSubscribe(request)
            .OnError((i, response) => ShowError(i, response, error))
            .OnComplete(response => complete?.Invoke(response));
    }
    
    /// <summary>
    /// These older responses carry no config of their own, so IsAdd and IsAssociate are copied from
    /// the app's member card config. CheckMemberCardWhenNotExist reads this Config first.
    /// </summary>
    private static CustGetCardDetailV7Response ConvertResponse4To7(this CustGetCardDetailV4Response response)
    {
        if (response == null) return null;
        
        var config = ConfigParam.GetMemberCardAndBonusPointConfig();
        var memberCard = new CustGetCardDetailV7Response()
        {
            Status = response.Status,
            Message = response.Message,
            Config = new MemberCardConfig()
            {
                IsAdd = config.IsAdd,
                IsAssociate = config.IsAssociate
            }
        };

        // Without card details the result keeps its status and message, but AssociateCard stays
        // null.
        if (response.CardDetail == null) return memberCard;

        
        var card = response.CardDetail.ConvertMemberCard4To7();
        // The color is taken from the response level because ConvertMemberCard4To7 leaves
        // CardColor null.
        card.CardColor = response.ServerColorSet;
        memberCard.AssociateCard = card;
        return memberCard;
    }
    
    /// <summary>
    /// Copies a V4 card into a V7 card field by field, leaving CardColor null for the caller to
    /// set.
    /// </summary>
    private static MemberCardV7Model ConvertMemberCard4To7(this MemberCardV4Model model)
    {
        return new MemberCardV7Model()
        {
            Mobile = model.Mobile,
            CompanyId = model.CompanyId,
            Birthday = model.Birthday,
            Email = model.Email,
            Gender = model.Gender,
            Money = model.Money,
            Note = model.Note,
            Serial = model.Serial,
            CardColor = null,
            BonusMoney = model.BonusMoney,
            CardId = model.CardId,
            ContractId = model.ContractId,
            CurrentMoney = model.CurrentMoney,
            ExpireDate = model.ExpireDate,
            IsPin = model.IsPin,
            IsUnlimited = model.IsUnlimited,
            LimitMoney = model.LimitMoney,
            PaidMethod = model.PaidMethod,
            PartnerId = model.PartnerId,
            PartnerName = model.PartnerName,
            PaymentPin = model.PaymentPin,
            SummaryInfo = model.SummaryInfo,
            TimeUsed = model.TimeUsed,
            CardOwnerName = model.CardOwnerName,
            IsGiftMoney = model.IsGiftMoney,
            MemberRankEnum = model.MemberRankEnum,
            QRCode = model.QRCode,
            IsCardTypeShow = model.IsCardTypeShow
        };
    }

    /// <summary>
    /// With no caller handler, a dialog shows the message GetErrorMessage builds with
    /// Strings.CustGetCardDetailFail, and its accept button opens the call popup. With a handler,
    /// only the handler runs.
    /// </summary>
    private static void ShowError<T>(ErrorCode errorCode, HttpResponse<T> response, System.Action<ErrorCode, HttpResponse<T>> error  = null)
    {
        if (error == null)
        {
            PairDialog.Get()
                .SetMessage(response.GetErrorMessage(Strings.CustGetCardDetailFail))
                .SetAcceptLabel(Strings.BtnCall)
                .SetAcceptAction(popup => PageMap.ShowCallPopup())
                .ShowAsync();
        }
        else error(errorCode, response);
    }

    /// <summary>
    /// Returns true only when the status maps to a blank message, and accept then gets true. Accept
    /// gets false only when the user cancels the dialog. Opening the create or associate page
    /// returns false without calling accept.
    /// </summary>
    public static bool CheckMemberCardWhenNotExist(CustGetCardDetailV7Response response, System.Action<bool> accept = null)
    {
        var status = response.Status;
        var message = MapCardPaymentStatus.TryGet(status);
        // A null or whitespace message from the map means the card is usable.
        if (string.IsNullOrWhiteSpace(message))
        {
            accept?.Invoke(true);
            return true;
        }

        if (status == CardPaymentStatus.CardNotExist)
        {
            Logger.Debug("Thẻ không tồn tại");
            // The response's own IsAdd wins, and the app config is used only when Config is null.
            // If adding is off, control falls through to the message dialog.
            if (response.Config?.IsAdd ?? ConfigParam.GetMemberCardAndBonusPointConfig().IsAdd)
            {
                ShowCreateMemberCardPage(null);
                return false;
            }
        }
        else if (status == CardPaymentStatus.HaveMultipleCardButNoneMatching 
                 && !response.CardDetails.Empty())
        {
            // Association needs both a non-empty CardDetails list and IsAssociate. Otherwise this
            // status also ends in the dialog, with Strings.CardNotAssociateWithAppNotify.
            if (response.Config?.IsAssociate ?? ConfigParam.GetMemberCardAndBonusPointConfig().IsAssociate)
            {
                ShowAssociateMemberCardPage(response);
                return false;        
            }
        }

        // Reached for locked, expired or default statuses, and for the two cases above when their
        // page is not opened. Accepting opens the call popup, and cancelling reports false to
        // accept.
        PairDialog.Get()
            .SetMessage(message)
            .SetAcceptLabel(Strings.BtnCall)
            .SetAcceptAction(popup => PageMap.ShowCallPopup())
            .SetCancelAction(popup => accept?.Invoke(false))
            .ShowAsync();
        return false;
    }

    /// <summary>
    /// Called only when there is at least one card detail. More than one card opens the list page,
    /// and exactly one opens the single-card associate page.
    /// </summary>
    private static void ShowAssociateMemberCardPage(CustGetCardDetailV7Response response)
    {
        if (response.CardDetails.Count > 1)
        {
            PageMap.Next(new ListAssociateCardPage(new ListAssociateCardParam()
            {
                CardDetails = response.CardDetails
            }));
            return;
        }

        PageMap.Next(new AssociateMemberCardPage(new AssociateMemberCardParam()
        {
            AssociatingCard = response.CardDetails.FirstOrDefault()
        }));
    }

    private static void ShowCreateMemberCardPage(CreateMemberCardParam param)
    {
        // A null param is replaced by a new empty CreateMemberCardParam.
        PageMap.Next(new CreateMemberCardPage(param ?? new CreateMemberCardParam()));
    }
    
    /// <summary>
    /// Each read builds a new dictionary. The default enum value is mapped like CardNotExist, so an
    /// unset status is treated as a missing card, not as success.
    /// </summary>
    public static IDictionary<CardPaymentStatus, string> MapCardPaymentStatus => new Dictionary<CardPaymentStatus, string>()
    {
        { default(CardPaymentStatus), Strings.MemberCardNotExist},
        { CardPaymentStatus.CardNotExist,Strings.MemberCardNotExist},
        { CardPaymentStatus.CardLocked,Strings.MemberCardLock},
        { CardPaymentStatus.InvalidDateExpire,Strings.MemberCardTimeNotValid},
        { CardPaymentStatus.HaveMultipleCardButNoneMatching, Strings.CardNotAssociateWithAppNotify }
    };
}
}
