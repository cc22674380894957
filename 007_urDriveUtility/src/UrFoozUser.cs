namespace urDrive.Utility
{
    /// <summary>
    /// The account of the last sign-in, as the account service answered it.
    /// </summary>
    public class UrFoozUser
    {
        public bool IsLoginInSucess;
        public string Email = string.Empty;
        public string SessionKey = string.Empty;
    }
}
