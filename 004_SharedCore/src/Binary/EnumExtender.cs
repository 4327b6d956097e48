using System;

namespace Shared.Core.Binary
{
    public static class EnumExtender
    {
        /// <summary>True when every bit of <paramref name="flag"/> is set in <paramref name="value"/>.</summary>
        public static bool IsFlag<T>(this T value, T flag) where T : Enum
        {
            return value.HasFlag(flag);
        }
    }
}
