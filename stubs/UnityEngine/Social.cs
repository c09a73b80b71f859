// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): no Google
// Play Games or Game Center here. Authenticate signs in the local user that the setting
// SOCIAL_USER_ID names (localUser.id is that value); unset, it calls back false: nobody is signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public string id { get; private set; } = "";

            public void Authenticate(Action<bool> callback)
            {
                string user = Environment.GetEnvironmentVariable("SOCIAL_USER_ID");
                Debug.Log("[social] Authenticate: " + (string.IsNullOrEmpty(user) ? "not signed in" : "signed in as " + user));
                id = user ?? "";
                callback(!string.IsNullOrEmpty(user));
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();
    }
}
