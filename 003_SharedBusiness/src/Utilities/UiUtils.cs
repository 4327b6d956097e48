using Shared.Connect.Controller.Account;

namespace Shared.Business.Utilities
{
    public static class UiUtils
    {
        /// <summary>The customer's name, or the phone number while no name is set.</summary>
        public static string GetFullName(UserModel user)
        {
            return string.IsNullOrWhiteSpace(user?.Name) ? user?.Phone : user.Name.Trim();
        }
    }
}
