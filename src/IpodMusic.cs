/*
 * Stub query: IsIpodMusicPlaying always returns false.
 */
using UnityEngine;

public class IpodMusic
{

    public IpodMusic()
    {
    }

    public static bool IsIpodMusicPlaying()
    {
        return false;
    }

}
