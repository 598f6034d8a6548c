// Stand-in for the sign-in and achievements service: sign-in and unlocked achievements are logged.
using UnityEngine;

public enum SignInEvent { None }

public class PlayGameServicesHandler
{
    static PlayGameServicesHandler instance;

    public static PlayGameServicesHandler Instance
    {
        get
        {
            if (instance == null) instance = new PlayGameServicesHandler();
            return instance;
        }
    }

    public void AuthenticateOrLogin(SignInEvent signInEvent) { Debug.Log("Play services: sign in"); }

    public void UnlockAchievement(int index) { Debug.Log("Play services: achievement " + index + " unlocked"); }
}
