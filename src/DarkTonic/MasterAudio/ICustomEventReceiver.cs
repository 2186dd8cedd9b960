using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// This interface must be implemented by any component that wants to listen for Custom Events.
    /// </summary>
    public interface ICustomEventReceiver {
        /// <summary>
        /// This will create a Custom Error informing the developer they are referencing Custom Events that do not exist.
        /// </summary>
        void CheckForIllegalCustomEvents();

        /// <summary>
        /// This method returns true if this Custom Event Receiver matches the Custom Event name specified.
        /// </summary>
        /// <param name="customEventName">The name of the Custom Event in question.</param>
        /// <returns>If true, this Custom Event Receiver is a match and will respond to the event.</returns>
        bool SubscribesToEvent(string customEventName);

        /// <summary>
        /// This method registers this Custom Event Receiver with the MasterAudio singleton.
        /// </summary> 
        void RegisterReceiver();

        /// <summary>
        /// This method unregisters this Custom Event Receiver with the MasterAudio singleton. 
        /// This method does not need to be called, but can be in case the developer wants a
        /// Custom Event Receiver not to respond to any Custom Events.
        /// </summary>
        void UnregisterReceiver();

        /// <summary>
        /// This method returns a list of all Audio Events this Custom Event Receiver manages.
        /// </summary>
        /// <returns>List of Audio Events.</returns>
        IList<AudioEventGroup> GetAllEvents();
    }
}
