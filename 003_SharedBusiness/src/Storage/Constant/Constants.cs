/*
 * Declares two plain enums; their members take values counting up from zero.
 */
namespace Shared.Business.Storage.Constant
{
    public enum AccountConfigTemp
    {
        Default,
        ConfirmRef
    }

    public enum RatingPageType
    {
        G7,
        G7V2
    }
}
