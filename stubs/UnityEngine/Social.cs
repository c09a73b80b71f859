// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): no Google
// Play Games or Game Center here. Authenticate calls back false at once: nobody is signed in.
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
            public string id { get { return ""; } }

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("[social] Authenticate: not signed in");
                callback(false);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();
    }
}
