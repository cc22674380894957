namespace urDrive.Utility
{
    /// <summary>
    /// The account of the last sign-in, as the account service answered it, and whether signing
    /// out has begun.
    /// </summary>
    public class UrFoozUser
    {
        public bool IsLoginInSucess;
        public bool IsStartSigningOut;
        public string Email = string.Empty;
        public string SessionKey = string.Empty;
    }
}
