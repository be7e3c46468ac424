/*
 * Lazily created singleton that picks the callback manager type. Outside a WinForms context it
 * returns a Default-strategy CallbackManager, otherwise a WinFormCallbackManager.
 */
using VelviLia.Core.Events.Callback;

namespace VelviLia.Core.Events
{
    public class CallbackManagerFactory
    {
        private static readonly object Lock = new object();
        private static CallbackManagerFactory _instance;

        public static CallbackManagerFactory Instance
        {
            get
            {
                // Locking on every access means concurrent first calls still create exactly one
                // instance.
                lock (Lock)
                {
                    if (_instance == null)
                    {
                        _instance = new CallbackManagerFactory();
                    }

                    return _instance;
                }
            }
        }


        /// <summary>
        /// Each call builds a fresh manager; managers are not cached or shared.
        /// </summary>
        public CallbackManager CreateCallbackManager(bool isInWinFormContext)
        {
            if (!isInWinFormContext)
            {
                return new CallbackManager(CallbackWrapperCreationStrategies.Default);
            }

            return new WinFormCallbackManager();
        }
    }
}
