/*
 * On first run the "moviePlayer" key is missing, so it is set and the intro movie plays.
 * LoginScene then loads on every run.
 */
using UnityEngine;

public class MHMoviePlayer :MonoBehaviour
{
    // Use this for initialization
    void Start () 
	{
        int playerKey = PlayerPrefs.GetInt("moviePlayer", -1);
        if (playerKey == -1)
        {
            PlayerPrefs.SetInt("moviePlayer", 1);
            iPhoneUtils.PlayMovie("3Dbalala_320x480.mp4", Color.black, iPhoneMovieControlMode.CancelOnInput, iPhoneMovieScalingMode.Fill);
        }
		Application.LoadLevel("LoginScene");
    }
}
