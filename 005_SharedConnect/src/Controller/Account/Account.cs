/*
 * Request and answer shapes for the account calls. SignInController posts a phone and password to
 * api/account/signin, and UpdateProfileController posts a whole UserModel to api/account/update.
 * Each is answered with a UserModel inside BaseController's JSON envelope.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Account
{
    /// <summary>The customer's profile, with the password that the card calls send again.</summary>
    public class UserModel
    {
        public string Phone { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public int Gender { get; set; }
        /// <summary>dd/MM/yyyy, or empty.</summary>
        public string Birthday { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Avatar { get; set; }
        public string RefId { get; set; }
        public string ReferrerCode { get; set; }
        public bool IsReferrerLocked { get; set; }
    }

    public class SignInRequest
    {
        public string Phone { get; set; }
        public string Password { get; set; }
    }

    public class SignInController : BaseController<SignInRequest, UserModel>
    {
        protected override string Path => "api/account/signin";
    }

    /// <summary>
    /// The request and the answer share the UserModel type, so the update sends every property,
    /// Password included, and gets the stored profile back in the same shape.
    /// </summary>
    public class UpdateProfileController : BaseController<UserModel, UserModel>
    {
        protected override string Path => "api/account/update";
    }
}
