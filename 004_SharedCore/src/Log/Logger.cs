/*
 * Debug.WriteLine is compiled only into DEBUG builds of this assembly, so release builds log
 * nothing.
 */
namespace Shared.Core.Log
{
    public static class Logger
    {
        public static void Debug(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }
    }
}
