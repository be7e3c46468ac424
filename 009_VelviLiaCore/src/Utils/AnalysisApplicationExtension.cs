/*
 * Posts a notification to the user by looking up the application thread and the notification
 * service, then queuing the call onto the application thread. The log level picks the kind:
 * Critical and Error give an error, Warning a warning, and Debug and Information an information
 * notification.
 */
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Utils
{
    public static class AnalysisApplicationExtension
    {
        public static void Notify(this AnalysisApplication application, LogLevel logLevel, string title, string summary, string details)
        {
            ApplicationThread applicationThread = application.GetService<ApplicationThread>();
            NotificationService notifier = application.GetService<NotificationService>();

            // The call runs asynchronously, so Notify returns before the notification is added. A
            // log level not listed in the switch adds nothing.
            applicationThread.InvokeAsynchronously(new ApplicationInvocation(() => {
                switch (logLevel)
                {
                    case LogLevel.Critical:
                    case LogLevel.Error:
                        notifier.AddErrorNotification(title, summary, details);
                        break;
                    case LogLevel.Warning:
                        notifier.AddWarningNotification(title, summary, details);
                        break;
                    case LogLevel.Debug:
                    case LogLevel.Information:
                        notifier.AddInformationNotification(title, summary, details);
                        break;
                }
            }));
        }
    }
}
