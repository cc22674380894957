/*
 * Declares the contract for a search component that is initialised with an application-level
 * messenger.
 */
namespace urDrive
{
    using urDrive.Utility;
    using urDrive.WindowsFormsControlLibrary;

    internal interface ISearch
    {
        void DoSearch(string keyWord, SearchType searchType);
        void Init(Messenger appLevelMessenger);

        bool IsInit { get; }
    }
}
