using UnityEngine;
using Lornevel;

public class RaindanceAudioHandler : MonoBehaviour {

    public AudioClip clip;
    public int nrOfMeasuresInClip;
    public int bpm;
    
    private int _currentBeat;
    private int _dspBeat;
    private double _startTime, _currentTime;
    private AudioSource _audioSource;

    public float volumeMusic = 1;
    public double DspTimeSinceStart { get; private set; }

    // How large, as a fraction of a beat, the window is inside of which calls can be made
    private float _windowLimit = .3f;


    void Awake()
    {
        _startTime = AudioSettings.dspTime;
        _audioSource = GetComponent<AudioSource>();
        _audioSource.volume = GameController.Instance.MusicVolume * volumeMusic;
        _audioSource.Play();
    }

    /// <summary>
    /// Runs on the audio thread, so it only writes fields; Update reads _dspBeat and broadcasts on
    /// the main thread.
    /// </summary>
    void OnAudioFilterRead(float[] data, int channels)
    {
        _currentTime = AudioSettings.dspTime;
        DspTimeSinceStart = _currentTime - _startTime;
        // Example: 3 seconds in at 120 bpm gives beat 6.
        _dspBeat = (int)((_currentTime - _startTime) * bpm / 60.0);
    }


    void Update ()
    {
        // Fires at most one BeatHit per frame; if several beats pass in one frame, the skipped
        // ones are not broadcast.
        if (_dspBeat > _currentBeat)
        {
            _currentBeat = _dspBeat;
            Messenger.Broadcast(RaindanceMessages.BeatHit);


        }
    }

    // This is currently a public function, can be changed to a message if needed
    public bool CheckIsInBeatWindow()
    {
        // Fraction of the current beat, 0 to 1; with a 0.3 limit, below 0.3 or above 0.7 counts as
        // on the beat.
        double beatCheck = ((_currentTime - _startTime) * bpm / 60.0) % 1;
        if(beatCheck < _windowLimit || beatCheck > 1-_windowLimit)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
