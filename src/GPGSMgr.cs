/*
 * Sets up Google Play Games as the active Social platform at start and begins sign-in. It also
 * turns the static loginchk flag into a GPGSLogIn call on the next frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class GPGSMgr : MonoBehaviour
{
    public static string googleIdToken = "";
    public static string googleAccessToken = "";
    public static bool chk = false;
    public static bool loginchk = false;

    string idaa = "";

    void Start()
    {
        chk = false;

        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config =
            new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();

        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

        // Activate must follow InitializeInstance so that the Social.localUser call below goes
        // through Play Games with that configuration.
        GooglePlayGames.PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
            }
        });
    }

    void Update()
    {
        if(chk == true)
        {
            chk = false;
        }

        // Cleared before the call, so one request leads to one call.
        if(loginchk == true)
        {
            loginchk = false;
            GPGSLogIn();
        }
    }

    void GPGSLogIn()
    {
    }

    void PrintTokens()
    {
        if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
        }
    }

    void GoogleLoginCallback(bool success, string err)
    {
        if (success)
        {           
            string id = GooglePlayGames.PlayGamesPlatform.Instance.GetIdToken();
        }
        else
        {
        }
    }
}
