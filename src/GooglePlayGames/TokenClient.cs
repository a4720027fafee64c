/*
 * Sets a rationale, returns email and access token, and delivers an ID token to a callback.
 */
using System;

namespace GooglePlayGames
{
    internal interface TokenClient
    {
        void SetRationale(string rationale);

        String GetEmail();

        String GetAccessToken();

        void GetIdToken(String serverClientId, Action<String> idTokenCallback);
    }
}
