/*
 * Keeps a plank fixed until OnCollapse hands it to physics, then fades its colour out over
 * FadeTime seconds and destroys it.
 */
using Lornevel;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Renderer))]
public class CollapsingBridgePlank : MonoBehaviour {
    private static readonly float FadeTime = 2;

    private Rigidbody rigid;
    private Renderer render;
    private float fallStartTime;
    private Color workingColor = Color.white;

	private void Awake () {
        rigid = GetComponent<Rigidbody>();
        // Kinematic, so the plank ignores gravity and hits until it collapses.
        rigid.isKinematic = true;
        render = GetComponent<Renderer>();
    }

    public void OnCollapse() {
        if (rigid != null) {
            rigid.isKinematic = false;
        }
        fallStartTime = Time.time;
    }

	private void Update () {

        // Zero means the plank has not collapsed yet.
        if (fallStartTime == 0) {
            return;
        }

        // Example: 1 s after collapse alpha is 0.5; from 2 s on it is 0 and the plank is
        // destroyed.
        var alpha = 1 - Mathf.Clamp01((Time.time - fallStartTime) / FadeTime);

        workingColor.a = alpha;
        render.material.SetColor("_Color", workingColor);
        if (alpha == 0) {
            Destroy(gameObject);
        }
	}
}
