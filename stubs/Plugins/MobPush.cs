// Stand-in for the MobPush SDK's Unity class (push notifications), for running the project's scripts outside Unity.
using System.Collections;
using System.Collections.Generic;

namespace com.mob.mobpush
{
    /// <summary>Keeps its callbacks and records calls; no push ever arrives unless a host invokes a callback.</summary>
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

        /// <summary>Each call as "method(args)".</summary>
        public static readonly List<string> calls = new List<string>();

        public bool privacyPermissionGranted { get; private set; }

        public void updatePrivacyPermissionStatus(bool agree)
        {
            privacyPermissionGranted = agree;
            calls.Add("updatePrivacyPermissionStatus(" + agree + ")");
        }
    }
}
