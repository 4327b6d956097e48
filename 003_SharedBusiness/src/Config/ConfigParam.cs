using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Shared.Business.Storage.Constant;
using Shared.Business.VersionConfig;

namespace Shared.Business.Config
{
    public class MemberCardAndBonusPointConfig
    {
        /// <summary>A customer without a card may create one.</summary>
        public bool IsAdd { get; set; }
        /// <summary>A customer may link one of the cards that the server offers.</summary>
        public bool IsAssociate { get; set; }
        public bool IsChangePin { get; set; }
        public bool IsPin { get; set; }
        public bool UseGiftMoneyFeature { get; set; }
        public bool IsScanQr { get; set; }
        public bool IsRechargeByWeb { get; set; }
    }

    public class AccountConfig
    {
        public AccountConfigTemp Temp { get; set; }
    }

    public class RatingConfig
    {
        public RatingPageType PageType { get; set; }
        /// <summary>The tip amounts offered; none hides the tip.</summary>
        public List<int> TipItems { get; set; } = new List<int>();
        /// <summary>The largest tip that can be sent.</summary>
        public int MaxTip { get; set; }
    }

    public class ThemeConfig
    {
        public bool IsDashboard { get; set; }
    }

    /// <summary>The partner's settings, as its settings file holds them.</summary>
    public class PartnerSettings
    {
        public MemberCardAndBonusPointConfig MemberCardAndBonusPoint { get; set; } = new MemberCardAndBonusPointConfig();
        public AccountConfig Account { get; set; } = new AccountConfig();
        public RatingConfig Rating { get; set; } = new RatingConfig();
        public ThemeConfig Theme { get; set; } = new ThemeConfig();
        /// <summary>The API versions that the partner's backend serves.</summary>
        public List<VersionApi> VersionApi { get; set; } = new List<VersionApi>();
        public string Hotline { get; set; }
    }

    public static class ConfigParam
    {
        public static PartnerSettings Settings { get; private set; } = new PartnerSettings();

        public static void Load(Stream settingsFile)
        {
            using (var reader = new StreamReader(settingsFile))
            {
                Settings = JsonConvert.DeserializeObject<PartnerSettings>(reader.ReadToEnd());
            }
        }

        public static MemberCardAndBonusPointConfig GetMemberCardAndBonusPointConfig() => Settings.MemberCardAndBonusPoint;

        public static AccountConfig GetAccountConfig() => Settings.Account;

        public static RatingConfig GetRatingConfig() => Settings.Rating;
    }
}
