/*
 * Menu entry for the member card screen: a string-keyed NavigationItem with nothing added.
 */
using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.MemberCard
{
    public class MemberCardNavigationItem : NavigationItem<string>
    {
    }
}
