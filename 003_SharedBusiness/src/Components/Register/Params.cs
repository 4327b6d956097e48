namespace Shared.Business.Components.Register
{
    public class SignInParam
    {
        public string Phone { get; set; }
    }

    public class RegisterParam
    {
        public string Phone { get; set; }
    }
}
