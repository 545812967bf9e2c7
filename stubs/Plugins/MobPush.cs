// Stand-in for the MobPush SDK's Unity class (push notifications), for running the project's scripts outside Unity.
using System.Collections;

namespace com.mob.mobpush
{
    /// <summary>Keeps its callbacks; no push ever arrives unless a host invokes a callback.</summary>
    public class MobPush
    {
        public delegate void OnNotifyCallback(int action, Hashtable resulte);
        public delegate void OnTagsCallback(int action, string[] tags, int operation, int errorCode);
        public delegate void OnAliasCallback(int action, string alias, int operation, int errorCode);
        public delegate void OnDemoReqCallback(bool isSuccess);
        public delegate void OnRegIdCallback(string regId);
        public delegate void OnBindPhoneNumCallback(bool isSuccess);

        public OnNotifyCallback onNotifyCallback;
        public OnTagsCallback onTagsCallback;
        public OnAliasCallback onAliasCallback;
        public OnDemoReqCallback onDemoReqCallback;
        public OnRegIdCallback onRegIdCallback;
        public OnBindPhoneNumCallback onBindPhoneNumCallback;

        /// <summary>Nothing is sent anywhere here.</summary>
        public void updatePrivacyPermissionStatus(bool agree) { }
    }
}
