/*
 * String constants naming five change kinds; each constant's value is its own name, so the strings
 * can be compared directly.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    public static class ViewSourceEvent
    {
        public const string Add = "Add";
        public const string Remove = "Remove";
        public const string Clear = "Clear";
        public const string Reset = "Reset";
        public const string Refresh = "Refresh";
    }
}
