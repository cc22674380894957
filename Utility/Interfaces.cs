/*
 * Three contracts: a receiver of string messages with an object argument, a sender set up with a
 * Messenger, and a usage-tracking mapper.
 */
namespace urDrive.Utility
{
    public interface IColleague
    {
        void OnMessageNotification(string message, object args);
    }

    public interface ICrossModuleMessageSender
    {
        void Init( Messenger crossModuleMessenger );
    }

    public interface IUsageTracking
    {
        UsageTrackingApp GetUsageTrackingApp(UsageTrackingApp trackingApp);
    }
}
