/*
 * Serializable data for the cutscene's speech balloons: each shown object, its world anchor and
 * text key, plus per-balloon repeat counts.
 */
using System;
using UnityEngine;

[Serializable]
public class CutsceneBalloon {
	public GameObject balloonObject;
	public Transform cutscenePosition;
	public string key;

}
[Serializable]
public class LoopingCutsceneBalloon {
	public int BalloonNr;
	public int NrOfLoops;

	public  int nroftimeslooped { get; set; }
}
