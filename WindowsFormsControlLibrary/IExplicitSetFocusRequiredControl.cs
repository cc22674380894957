/*
 * Lets a control take input focus on request, reporting whether it succeeded.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    public interface IExplicitSetFocusRequiredControl
    {
        bool TakeFocus();
    }
}
