/*
 * Scales waveObject's height with the loudness of the display panel's audio. Each frame it reads
 * 64 spectrum samples and takes their root mean square. It multiplies that by waveScale, caps it
 * at maximumWaveScale and lerps toward it by lerpValue.
 */
using Lornevel.UI;
using UnityEngine;

public class WalkmanDisplay : ActorDisplay
{

    static readonly int SampleCount = 64;
    public Transform waveObject;
    public float maximumWaveScale = 10f;
    public float waveScale = 0.001f;
    public float lerpValue = 0.8f;
    UGUIBasePanelController _basePanel;

    float[] samples = new float[SampleCount];

    void Start()
    {
        GameObject panel = UIController.Instance.GetPanel("DisplayItemPanel");
        _basePanel = panel.GetComponent<UGUIBasePanelController>();
    }

    void Update()
    {
        if (waveObject == null) return;

        _basePanel.GetAudioSpectrumData(samples);

        float sum = 0f;
        for (int i = 0; i < SampleCount; i++)
        {
            sum += samples[i] * samples[i];
        }
        // If every sample is 0.5, rms is 0.5, and times 0.001 that gives 0.0005.
        var rms = Mathf.Sqrt(sum / SampleCount);

        var newY = Mathf.Lerp(transform.localScale.y, Mathf.Min((rms * waveScale), maximumWaveScale), lerpValue);
        waveObject.transform.localScale = Vector3.right + Vector3.forward + Vector3.up * newY;
    }
}
