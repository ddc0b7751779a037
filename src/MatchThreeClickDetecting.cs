/*
 * Turns a mouse click on a ball into a match. The ball's MatchThreeChack component gathers the
 * group into a list. ScoresCalculation turns the list's size into a score effect, sounds, a text
 * balloon and a score message to the object named "Container". The group is then destroyed if it
 * holds more than one ball. The clicked ball's position and colour are kept in fields so that
 * ScoresCalculation, called straight after, can place and tint its effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This is the main part in which the clicking and other stuff is done
/// </summary>
public class MatchThreeClickDetecting : MonoBehaviour
{
    // Different materials for the score effects
    public Material score0;
    public Material score10;
    public Material score30;
    public Material score50;
    public Material score100;
    public Material score150;
    public Material score200;
    public Material score250;
    public Material score3000;
    // Score effect shown where the balls were clicked
    public GameObject scoreParticle;
    // sound arrays
    public AudioClip[] destroyAudio;
    public AudioClip Cool;
    public AudioClip Uitstekend;
    public AudioClip Geniaal;
    public AudioClip Magnifiek;
    // text balloon for the score words and the object it is placed in
    public GameObject TekstBallon;
    public GameObject kasteel;
    Color color;
    Vector3 hitPosition;
    GameObject container;
    Vector3[] BallonPositions = { new Vector3(-290, 80, 0), new Vector3(280, 40, 0), new Vector3(-280, -40, 0), new Vector3(300, 120, 0) };
    /// <summary>
    /// Start looks the container up by name once. ScoresCalculation uses it both as the score
    /// receiver and, through its parent, as the home of score effects, so an object named
    /// "Container" must exist when the scene starts.
    /// </summary>
    void Start()
    {
        // There is an empty object containing all the balls
        container = GameObject.Find("Container");
    }
    void Update()
    {
        // Clicks are ignored while Time.timeScale is zero, which keeps a paused game from removing
        // balls.
        if (Time.timeScale > 0 && Input.GetButtonDown("Fire1")) // If there is a click
        {
            Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Check collision of ball
            if (Physics.Raycast(ray, out hit, 30f) && hit.rigidbody)
            {
                // Both values go into fields instead of parameters because ScoresCalculation reads
                // them for the effect's position and tint.
                hitPosition = hit.collider.transform.position;
                color = hit.collider.GetComponent<Renderer>().material.color;
                List<GameObject> destroyedList = new List<GameObject>();
                // ChackMe receives the empty list, and whatever it adds is the group that is
                // scored and removed.
                hit.collider.gameObject.GetComponent<MatchThreeChack>().ChackMe(destroyedList);
                // Scoring runs before destruction and for every size; a count of 0 or 1 matches no
                // branch in ScoresCalculation and removes nothing.
                ScoresCalculation(destroyedList.Count);
                if (destroyedList.Count > 1)
                {
                    foreach (GameObject g in destroyedList)
                    {
                        Destroy(g);
                        // Random.Range with int bounds excludes the upper bound, so one of clips
                        // 0, 1 or 2 plays for each destroyed ball; destroyAudio needs at least
                        // three entries.
                        GetComponent<AudioSource>().PlayOneShot(destroyAudio[Random.Range(0, 3)], AudioListener.volume);
                    }
                }
            }
        }
    }

    // Score calculations and effects
    public void ScoresCalculation(int destroyed)
    {
        // Each size picks one tier: 3 gives 30 points, 4 gives 50, 5 gives 100, 6 gives 150, 7
        // gives 200, 8 gives 250 and anything above 8 gives 3000. For example, a group of 6 adds
        // 150, plays Uitstekend and shows "Uitstekend!".
        Vector3 tempPos = hitPosition;
        tempPos.z -= 0.3f;
        // A pair gets the score0 effect in black and sends no points.
        if (destroyed == 2)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            // Parenting to the container's parent keeps the effect out of the container that holds
            // the balls.
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score0;
            // Reading Renderer.material gives this renderer its own material instance, so the tint
            // changes only this effect and not the shared asset.
            score.GetComponent<Renderer>().material.color = Color.black;
            ShowBallon("Geniaal!");
        }
        if (destroyed == 3)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score30;
            score.GetComponent<Renderer>().material.color = color;
            // SendMessage calls IncreaseScore on every component of the container that defines it,
            // and by default it logs an error if none does.
            container.SendMessage("IncreaseScore", 30);
        }
        if (destroyed == 4)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score50;
            score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 50);
        }
        if (destroyed == 5)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score100;
            score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 100);
            GetComponent<AudioSource>().PlayOneShot(Cool, AudioListener.volume);
            StartCoroutine(ShowBallon("Cool!"));
        }
        if (destroyed == 6)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score150;
            score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 150);
            GetComponent<AudioSource>().PlayOneShot(Uitstekend, AudioListener.volume);
            StartCoroutine(ShowBallon("Uitstekend!"));
        }
        if (destroyed == 7)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score200;
            score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 200);
            GetComponent<AudioSource>().PlayOneShot(Geniaal, AudioListener.volume);
            StartCoroutine(ShowBallon("Geniaal!"));
        }
        if (destroyed == 8)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score250;
			score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 250);
            GetComponent<AudioSource>().PlayOneShot(Geniaal, AudioListener.volume);
            StartCoroutine(ShowBallon("Geniaal!"));
        }
        // Every group larger than eight lands here whatever its size, so 9 and 20 both give 3000.
        if (destroyed > 8)
        {
            GameObject score = Instantiate(scoreParticle, tempPos, Quaternion.identity);
            score.transform.parent = container.transform.parent;
            score.GetComponent<Renderer>().material = score3000;
            score.GetComponent<Renderer>().material.color = color;
            container.SendMessage("IncreaseScore", 3000);
            GetComponent<AudioSource>().PlayOneShot(Magnifiek, AudioListener.volume);
            StartCoroutine(ShowBallon("Magnifiek!"));
        }
    }

    private IEnumerator ShowBallon(string Tekst)
    {
        // The balloon is placed under kasteel, so that object must sit in a UI hierarchy for the
        // RectTransform position to take effect.
        GameObject ballon = Instantiate(TekstBallon);
        ballon.transform.SetParent(kasteel.transform);
        // Random.Range with int bounds excludes 3, so BallonPositions entry 0, 1 or 2 is used.
        ballon.GetComponent<RectTransform>().localPosition = BallonPositions[Random.Range(0, 3)];
        // SetParent keeps the world position by default, which can alter the local scale, so the
        // scale is reset to 1 after parenting.
        ballon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        ballon.GetComponentInChildren<Text>().text = Tekst;
        ballon.SetActive(true);
        // WaitForSeconds counts scaled time, so a paused game keeps the balloon on screen until
        // time runs again.
        yield return new WaitForSeconds(2.5f);
        Destroy(ballon);
    }
}
