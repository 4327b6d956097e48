/*
 * Holds what the sign-in and sign-up pages open with: nothing, and a phone.
 */
namespace Shared.Business.Components.Register
{
    public class SignInParam
    {
    }

    public class RegisterParam
    {
        public string Phone { get; set; }
    }
}
