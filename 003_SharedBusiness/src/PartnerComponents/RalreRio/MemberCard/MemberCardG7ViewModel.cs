/*
 * Chooses the colors, labels and size of a rank-based member card after its data loads. Styling
 * comes either from server-supplied card colors or from a built-in table per member rank. Sizing
 * is fixed on tablets; on other devices the card follows the screen width and keeps a 330:210
 * shape. Every property is assigned through SetProperty, so a bound view sees each value as it is
 * set.
 */
using Shared.Business.Components.MemberCard;
using Shared.Business.Resources;
using Shared.Connect.Controller;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.RalreRio.MemberCard
{
    public class MemberCardG7ViewModel : MemberCardViewModel
    {
        private Color _textColor;
        private Color _cardColor;
        private Color _accountBgColor;
        private string _rankLabel;
        private string _vipLabel;
        private int _cardHeight;
        private int _cardWidth;
        /// <summary>
        /// On tablets these are the card's size; elsewhere their ratio sets the height from the
        /// width.
        /// </summary>
        private const int ExpectedHeight = 210;
        private const int ExpectedWidth = 330;

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public Color CardColor
        {
            get => _cardColor;
            set => SetProperty(ref _cardColor, value);
        }

        public Color AccountBgColor
        {
            get => _accountBgColor;
            set => SetProperty(ref _accountBgColor, value);
        }
        
        public string VipLabel
        {
            get => _vipLabel;
            set => SetProperty(ref _vipLabel, value);
        }
        
        public string RankLabel
        {
            get => _rankLabel;
            set => SetProperty(ref _rankLabel, value);
        }

        public int CardHeight
        {
            get => _cardHeight;
            set => SetProperty(ref _cardHeight, value);
        }

        public int CardWidth
        {
            get => _cardWidth;
            set => SetProperty(ref _cardWidth, value);
        }

        /// <summary>
        /// The base handling runs before any styling is applied.
        /// </summary>
        public override void LoadSucceed(MemberCardParam response)
        {
            base.LoadSucceed(response);
            
            // When the server sends a CardColor object, all five values are taken from it with no
            // per-field fallback, so each color string must be a hex form that Color.FromHex
            // accepts.
            if (response.AssociateCard.CardColor != null)//we have custom colors from server admin
            {
                var colors = response.AssociateCard.CardColor;
                
                TextColor = Color.FromHex(colors.TextColor);
                AccountBgColor = Color.FromHex(colors.AccountBgColor);
                CardColor = Color.FromHex(colors.CardColor);
                VipLabel = colors.VipLabel;
                RankLabel = colors.RankLabel;
            }
            else
            {
                // With no server colors, the member's rank picks a fixed palette and labels.
                switch (Model.MemberRankEnum)
                {
                    case MemberRankEnum.Silver:
                        TextColor = Color.White;
                        AccountBgColor = Color.FromHex("#495675");
                        CardColor = Color.FromHex("#1A2A51");
                        VipLabel = string.Empty;
                        RankLabel = Strings.RankSilver;
                        break;

                    case MemberRankEnum.Gold:
                        TextColor = Resources.Colors.TextColorDark;
                        AccountBgColor = Color.FromHex("#F8DBA2");
                        CardColor = Color.FromHex("#F8CA50");
                        VipLabel = "VIP";
                        RankLabel = Strings.RankGold;
                        break;

                    case MemberRankEnum.Platinum:
                        TextColor = Color.White;
                        AccountBgColor = Color.FromHex("#4e4c4d");
                        CardColor = Color.FromHex("#201E1E");
                        VipLabel = "VVIP";
                        RankLabel = Strings.RankPlatinum;
                        break;

                    // Any rank not listed above takes the default look.
                    default:
                        SetDefaultRank();
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same colors as Gold, but leaves both labels empty, so no VIP or rank text
        /// appears.
        /// </summary>
        private void SetDefaultRank()
        {
            TextColor = Resources.Colors.TextColorDark;
            AccountBgColor = Color.FromHex("#F8DBA2");
            CardColor = Color.FromHex("#F8CA50");
            VipLabel = string.Empty;
            RankLabel = string.Empty;
        }

        /// <summary>
        /// Call this whenever the card size needs to match the current device.
        /// </summary>
        public void UpdateCardWidthHeight()
        {
            if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
            {
                CardHeight = ExpectedHeight;
                CardWidth = ExpectedWidth;
                return;
            }

            // Multiplying before dividing keeps integer precision: a device width of 380 gives a
            // width of 360 and a height of 360 * 210 / 330 = 229, with the remainder dropped.
            CardWidth = Utils.DeviceWidth - 20;
            CardHeight = CardWidth * ExpectedHeight / ExpectedWidth;
        }
    }
}
