/*
 * A value type holding one private string field and no members.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    public struct UDropMenuE
    {
        private string labelName;
    }
}
