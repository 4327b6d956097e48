/*
 * Backs the member card screen. It shows a loaded card's QR code, owner, serial, expiry, spending
 * limit and a balance that stays hidden until asked for, plus a filtered menu of card actions. A
 * caller passes a MemberCardParam to LoadSucceed, which fills these properties, then picks a PIN
 * strategy and builds the menu from it, in that order. The nested MemberCardNoPin classes supply
 * the PIN menu entry. Their callbacks, like the balance toggle, refetch the card through
 * MemberCardUtils and run LoadSucceed again.
 */
using Shared.Business.Components.MemberCard.PinCode;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Controller.Card;
using Syncfusion.DataSource.Extensions;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.MemberCard
{
public class MemberCardViewModel : ListViewViewModel<MemberCardNavigationItem>
{
	#region Property

	private string _qrCodeUrl;
	public string QrCodeUrl
	{
		get => _qrCodeUrl;
		set => SetProperty(ref _qrCodeUrl, value);
	}

	private string _cardStatus;
	public string CardStatus
	{
		get => _cardStatus;
		set => SetProperty(ref _cardStatus, value);
	}

	private LabelViewModel _cardExpireDate;
	public LabelViewModel CardExpireDate
	{
		get => _cardExpireDate;
		set => SetProperty(ref _cardExpireDate, value);
	}
	
	private IconTextViewModel _cardTotalMoney;
	public IconTextViewModel CardTotalMoney
	{
		get => _cardTotalMoney;
		set => SetProperty(ref _cardTotalMoney, value);
	}

	private string _cardBonusMoney;
	public string CardBonusMoney
	{
		get => _cardBonusMoney;
		set => SetProperty(ref _cardBonusMoney, value);
	}

	private string _userName;
	public string UserName
	{
		get => _userName;
		set => SetProperty(ref _userName, value);
	}

	private string _serial;
	public string Serial
	{
		get => _serial;
		set => SetProperty(ref _serial, value);
	}

	private LabelViewModel<string, int> _cardLimit;
	public LabelViewModel<string, int> CardLimit
	{
		get => _cardLimit;
		set => SetProperty(ref _cardLimit, value);
	}

	public DelegateCommand ZoomQrCodeCommand { get; set; }

	#endregion

	#region Member args

	/// <summary>
	/// App-level member card flags, read once at construction and used whenever a card lacks its
	/// own flag.
	/// </summary>
	protected readonly MemberCardAndBonusPointConfig Config;
	/// <summary>
	/// Last loaded card result; it is null until LoadSucceed runs.
	/// </summary>
	protected MemberCardParam V4Response;
	/// <summary>
	/// PIN menu strategy, rebuilt on every LoadSucceed.
	/// </summary>
	protected MemberCardNoPin MemberCardPin;

	/// <summary>
	/// Reading Model before LoadSucceed throws, because V4Response is still null. With no card,
	/// each read returns a fresh empty model, so writes to it are not kept.
	/// </summary>
	protected MemberCardV4Model Model => V4Response.AssociateCard ?? new MemberCardV4Model();
	#endregion

	#region Init

	/// <summary>
	/// CardTotalMoney must exist before TurnOffMoney runs, which masks the balance from the start.
	/// </summary>
	public MemberCardViewModel()
	{
		Config = ConfigParam.GetMemberCardAndBonusPointConfig();
		ZoomQrCodeCommand = new DelegateCommand(ZoomQrCodeExecute, 500);
		CardExpireDate = new LabelViewModel(){IsVisible = false};
		CardLimit = new LabelViewModel<string, int>();
		CardTotalMoney = new IconTextViewModel(OnShowMoney);
		TurnOffMoney();
		QrCodeUrl = string.Empty;
	}
	
	/// <summary>
	/// Show-PIN takes priority over change-PIN. A card with neither gets the no-PIN strategy, whose
	/// menu item is filtered out.
	/// </summary>
	private void InitPinMenu()
	{
		if (IsVisibleShowPin())
		{
			MemberCardPin = new MemberCardShowPin(this);
		}
		else if (Config.IsChangePin)
		{
			MemberCardPin = new MemberCardChangePin(this);
		}
		else MemberCardPin = new MemberCardNoPin(this);
	}
	#endregion

	#region Logic execute

	/// <summary>
	/// Each call replaces the stored card and rebuilds every derived property and the menu, so it
	/// also serves as a refresh.
	/// </summary>
	public virtual void LoadSucceed(MemberCardParam response)
	{
		V4Response = response;
		var member = Model;
		// A non-blank SummaryInfo is used as the QR content. Otherwise the content is formatted
		// from ConfigSystem.CardQrcodeUrl with the admin net, the serial and a constant.
		QrCodeUrl = !string.IsNullOrWhiteSpace(member.SummaryInfo)
				? member.SummaryInfo 
				: string.Format(ConfigSystem.CardQrcodeUrl, SessionStore.Net.Admin, member.Serial, 4);
		CardStatus = response.Message;

		// Unlimited cards and a zero expiry hide the expiry label, on every load.
		if (!member.IsUnlimited && member.ExpireDate > 0)
		{
			CardExpireDate.IsVisible = true;
			CardExpireDate.Text = Utils.ConvertLongToDay(member.ExpireDate, "MM/yy");
		}
		else
		{
			CardExpireDate.IsVisible = false;
		}

		// A limit of 0 or less hides the label. For example, a limit of 500000 shows the label
		// with Model 500000 and Text from FormatVndMoney.
		if (member.LimitMoney > 0)
		{
			CardLimit.IsVisible = true;
			CardLimit.Model = member.LimitMoney;
			CardLimit.Text = Utils.FormatVndMoney(member.LimitMoney);
		}
		else
		{
			CardLimit.IsVisible = false;
		}

		Serial = member.Serial;
		// Falls back to the session user's full name when the card has no owner name.
		UserName = string.IsNullOrEmpty(member.CardOwnerName) ? UiUtils.GetFullName(SessionStore.User) : member.CardOwnerName;
		
		// InitPinMenu must run before InitNavigation, which calls MemberCardPin.CreatePinMenu.
		InitPinMenu();
		InitNavigation();
	}
	/// <summary>
	/// Wraps a fresh response for the public overload. The PIN callbacks in this file use it as the
	/// GetMemberCard completion.
	/// </summary>
	private void LoadSucceed(CustGetCardDetailV7Response response)
	{
		LoadSucceed(new MemberCardParam()
		{
			AssociateCard = response.AssociateCard,
			Status = response.Status,
			Message = response.Message
		});
	}
	/// <summary>
	/// The card's flag comes first. If it is unset, DebtFee cards get no gift money and other cards
	/// follow the app config. For example, IsGiftMoney null with DebtFee gives false even when
	/// UseGiftMoneyFeature is true.
	/// </summary>
	private bool IsEnableGiftMoney()
	{
		if (Model.IsGiftMoney.HasValue)
		{
			return Model.IsGiftMoney.Value;
		}

		if (Model.PaidMethod == CardPaidMethod.DebtFee)
		{
			return false;
		}

		return Config.UseGiftMoneyFeature;
	}

	/// <summary>
	/// Same precedence as gift money: the card's IsPin, or else the app config.
	/// </summary>
	private bool IsVisibleShowPin()
	{
		if (Model.IsPin.HasValue)
		{
			return Model.IsPin.Value;
		}

		return Config.IsPin;
	}
	
	private void InitNavigation()
	{
		// Items whose Enable is false are dropped. Top-up and history always appear, the other
		// items depend on config or card flags, and the no-PIN item never shows.
		DataSet = new List<MemberCardNavigationItem>()
			{
				new MemberCardNavigationItem {Enable = Config.IsScanQr, DrawerIcon = "\uf029", DrawerName = Strings.CardScanQrCode, ItemClick = ScanQrCodeTapped},
				new MemberCardNavigationItem {Enable = true, DrawerIcon = "\uf651", DrawerName = Strings.TopUpToCard,ItemClick = OnTopupToCard},
				new MemberCardNavigationItem {Enable = IsEnableGiftMoney(), DrawerIcon = "\uf81d", DrawerName = Strings.GiftMoney, ItemClick = ToTransferMoneyPage},
				new MemberCardNavigationItem {Enable = true, DrawerIcon = "\uf1da", DrawerName = Strings.MemberCardHistory, ItemClick = OnPaymentHistory},
				MemberCardPin.CreatePinMenu()
			}.Where(item => item.Enable)
			.ToObservableCollection();
	}

	public override void OnCreateView()
	{
	}
	
	/// <summary>
	/// Masks the balance again so it is hidden when the view returns.
	/// </summary>
	public override void OnDisappearView()
	{
		TurnOffMoney();
	}

	private void OnPaymentHistory()
	{
		PageMap.Next(new PaymentHistoryPage(Model));
	}
	
	private void OnTopupToCard()
	{
		// Reads the config again here rather than using the cached Config field.
		if (ConfigParam.GetMemberCardAndBonusPointConfig().IsRechargeByWeb)
		{
			PageMap.Next(new WebViewPage(new WebViewPageParams()
			{
				Header = Strings.TopUpToCard,
				WebUrl = ConfigSystem.WalletInfoUrl.Formats(SessionStore.Net.Admin)
			}));
			return;
		}
		PageMap.Next(new WalletRechargePage());
	}

	private void ScanQrCodeTapped()
	{
		PageMap.Next(new QrScannerPage(new QrScannerParam()
		{
			Serial = Serial
		}));
	}
	
	private void ToTransferMoneyPage()
	{
		PageMap.Next(new GiftMoneyPage(Model));
	}

	/// <summary>
	/// Toggles the balance. Showing it always refetches the card, and if the check accepts, the
	/// whole view reloads and the fresh balances show (0 when there is no card). If the user
	/// cancels the dialog, the cached balances show instead. If the check opens a page or the call
	/// popup, the balance stays hidden.
	/// </summary>
	private void OnShowMoney()
	{
		if (CardTotalMoney.IsVisible)
		{
			TurnOffMoney();
			return;
		}
		MemberCardUtils.GetMemberCardNoValidate(response =>
		{
			MemberCardUtils.CheckMemberCardWhenNotExist(response, accept =>
			{
				if (accept)
				{
					LoadSucceed(response);
					TurnOnMoney(response.AssociateCard?.CurrentMoney ?? 0, response.AssociateCard?.BonusMoney ?? 0);
				}
				else
				{
					TurnOnMoney(Model.CurrentMoney, Model.BonusMoney);
				}
			});
		},isWaiting:true);
	}

	/// <summary>
	/// Replaces both amounts with Strings.Password and sets the hidden-state icon. IsVisible false
	/// is the toggle state OnShowMoney reads.
	/// </summary>
	private void TurnOffMoney()
	{
		CardTotalMoney.IconText = "\uf070";
		CardTotalMoney.Text = Strings.Password;
		CardBonusMoney = Strings.Password;
		CardTotalMoney.IsVisible = false;
	}

	private void TurnOnMoney(int currentMoney, int bonusMoney)
	{
		CardTotalMoney.Text = Utils.FormatVndMoney(currentMoney);
		CardTotalMoney.IconText = "\uf06e";
		CardTotalMoney.IsVisible = true;
		CardBonusMoney = Utils.FormatVndMoney(bonusMoney);
	}

	private void ZoomQrCodeExecute()
	{
		LfPopupPage.ShowAsync(new ZXingZoomQrPopup(QrCodeUrl));
	}

	public override void ItemTappedExecute(MemberCardNavigationItem t)
	{
		// Tapping a null item, or one without ItemClick, does nothing.
		t?.ItemClick?.Invoke();
	}
    #endregion

    #region pin

    /// <summary>
    /// Base PIN strategy whose item is disabled, so InitNavigation drops it. Subclasses use the
    /// owning view model to read Serial and Model.
    /// </summary>
    protected class MemberCardNoPin
    {
	    protected readonly MemberCardViewModel ViewModel;

	    public MemberCardNoPin(MemberCardViewModel viewModel)
	    {
		    ViewModel = viewModel;
	    }

	    public virtual MemberCardNavigationItem CreatePinMenu()
	    {
		    return new MemberCardNavigationItem()
		    {
			    Enable = false
		    };
	    }
    }
    
    private class MemberCardChangePin : MemberCardNoPin
    {
        public MemberCardChangePin(MemberCardViewModel viewModel) : base(viewModel)
        {
        }

        public override MemberCardNavigationItem CreatePinMenu()
        {
            return new MemberCardNavigationItem()
            {
                Enable = true,
                DrawerIcon = "\uf30d",
                DrawerName = Strings.ChangePinTitle,
                ItemClick = Tapped
            };
        }
        
        /// <summary>
        /// The new PIN is written to Model before the refetch. GetMemberCard runs the status check,
        /// and only an accepted response reloads the view.
        /// </summary>
        private void Tapped()
        {
            PageMap.Next(new ChangePinPageV3(new ChangePinParam()
            {
                Serial = ViewModel.Serial,
                CurrentPin = ViewModel.Model.PaymentPin,
                Callback = s =>
                {
                    ViewModel.Model.PaymentPin = s;
                    MemberCardUtils.GetMemberCard(ViewModel.LoadSucceed);
                }
            }));
        }
    }
    
    private class MemberCardShowPin : MemberCardNoPin
    {
        public MemberCardShowPin(MemberCardViewModel viewModel) : base(viewModel)
        {
        }

        public override MemberCardNavigationItem CreatePinMenu()
        {
            return new MemberCardNavigationItem()
            {
                Enable = true,
                DrawerIcon = "\uf30d",
                DrawerName =Strings.PaymentPinInfo,
                ItemClick = Tapped
            };
        }
            
        /// <summary>
        /// Opens the PIN view with the current PIN. A PIN changed from there is stored and the card
        /// is refetched, as in MemberCardChangePin.
        /// </summary>
        private void Tapped()
        {
            PageMap.Next(new ShowPinPage(new ShowPinParam()
            {
                Serial = ViewModel.Serial,
                PinCode = ViewModel.Model.PaymentPin,
                ChangePinCallback = s =>
                {
                    ViewModel.Model.PaymentPin = s;
                    // The reload passes the whole response, so CardStatus is kept after the PIN
                    // changes.
                    MemberCardUtils.GetMemberCard(ViewModel.LoadSucceed);
                }
            }));
        }
    }

    #endregion
}
}
