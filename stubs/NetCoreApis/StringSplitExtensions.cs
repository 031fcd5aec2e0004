// Stand-in for string.Split(string), a .NET Core 2.0+ overload that .NET Framework 4.8 lacks.
// As an extension in namespace System it binds to the program's own calls unchanged.
namespace System
{
    internal static class StringSplitExtensions
    {
        /// <summary>
        /// Splits at each whole occurrence of separator; a null or empty separator gives the
        /// string itself, as the .NET Core overload does.
        /// </summary>
        public static string[] Split(this string text, string separator)
        {
            if (string.IsNullOrEmpty(separator))
                return new[] { text };
            return text.Split(new[] { separator }, StringSplitOptions.None);
        }
    }
}
