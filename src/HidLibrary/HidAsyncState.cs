/*
 * Immutable pair of delegates, stored as object and carried as state through an asynchronous call.
 * Readers must cast them back to their delegate types.
 */
namespace HidLibrary
{
    internal class HidAsyncState
    {
        private readonly object _callerDelegate;
        private readonly object _callbackDelegate;

        /// <summary>
        /// Neither argument is checked, so either may be null.
        /// </summary>
        public HidAsyncState(object callerDelegate, object callbackDelegate)
        {
            _callerDelegate = callerDelegate;
            _callbackDelegate = callbackDelegate;
        }

        public object CallerDelegate
        {
            get
            {
                return _callerDelegate;
            }
        }

        public object CallbackDelegate
        {
            get
            {
                return _callbackDelegate;
            }
        }
    }
}
