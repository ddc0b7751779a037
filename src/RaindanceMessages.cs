using UnityEngine;

public static class RaindanceMessages {
    // This message means your controller has hit a beat in the song
    public static readonly string BeatHit = "Hit a beat in the song";
}
