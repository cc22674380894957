using System.IO;

namespace prinoDor.prinoDorBLL
{
    /// <summary>
    /// Restores the drive after an update was cut short (the drive pulled or the helper stopped):
    /// the files listed in update.log go back to their ".old" copies and the log before that
    /// update is put back.
    /// </summary>
    public class RecoverFromPlug
    {
        private string oldLogFilePath;

        public RecoverFromPlug(string startupPath)
        {
            oldLogFilePath = startupPath + "\\..\\Config\\update_old.log";
        }

        /// <summary>
        /// True when the restore went through, that is when the old log is back in place.
        /// </summary>
        public bool recoverFiles()
        {
            prinoDor.AutoUpdate.AutoUpdate.AutoUpdate_RollBack();
            return !File.Exists(oldLogFilePath);
        }
    }
}
