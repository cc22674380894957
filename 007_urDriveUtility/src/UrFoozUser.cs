namespace urDrive.Utility
{
    /// <summary>
    /// The account signed in to the account service: whether the last sign-in succeeded and
    /// whether signing out has begun.
    /// </summary>
    public class UrFoozUser
    {
        public bool IsLoginInSucess = false;
        public bool IsStartSigningOut = false;
    }
}
