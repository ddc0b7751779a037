/*
 * Drives the homework and method screens of a room. Once a profile exists, it registers as a scene
 * loadable, requests the child's methods and task list, and fills the screens from the replies.
 * Screen 0 shows homework state and opens the trainer. Screens from 1 upward show the enabled,
 * supported methods and open the trainer for that method. Loading finishes only after Start's
 * setup and both replies, and every pointer handler ignores input until then or while the player
 * is suspended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class RepetitiaStarter : MonoBehaviour, ISceneLoadable
{
    bool _methodsReceived = false;
    bool _tasksReceived = false;
    /// <summary>
    /// All three flags must be set; the two replies may arrive in either order.
    /// </summary>
    public bool IsLoadableLoaded { get { return allIsReady && _methodsReceived && _tasksReceived; } }
    public bool UnregisterWhenFinished { get { return true; } }

    public GameObject[] screenRoots;
    public GameObject[] screens;
    
    /// <summary>
    /// First child of each screen, used as its hover highlight; filled in Start.
    /// </summary>
    GameObject[] highlights;
    public RepetitiaMethodData[] methods;
    /// <summary>
    /// Maps a screen index, starting at 1, to the method that screen shows; filled by SetPedestals.
    /// </summary>
    Dictionary<int, RepetitiaMethodData> methodsDictionary;
    
    public Text homeworkText;
    public Texture2D homeworkTexture;
    public Texture2D noHomeworkTexture;
    
    // Use this for initialization
    IEnumerator Start () {
        // If the player doesn't have a profile we can't load the scene, so we need to wait till we have one
        while (!ProfileMan.HasProfile)
            yield return null;
        
        // A profile flagged as a Kabas user gets no screens: the object is disabled and never
        // registers.
        if (ProfileMan.Instance.Profile.IsKabasUser)
        {
            gameObject.SetActive(false);
            yield break;
        }

        // Registered before the data requests; IsLoadableLoaded stays false until both replies and
        // the setup below are done.
        GameController.Instance.RegisterLoadable(this);
        // Created before the requests are sent, because ReceiveMethods adds entries to it.
        methodsDictionary = new Dictionary<int, RepetitiaMethodData>(methods.Length);
        
        // Wait for the profile to finish loading, may be already done by the preprocessor
        while (!ProfileMan.HasProfile)
            yield return null;
            
        
        ProfileMan.Instance.GetData("child/methods", ReceiveMethods);
        ProfileMan.Instance.GetData("child/tasks/list", OnTasksReceived);
        
        highlights = new GameObject[screens.Length];
        for (int i = 0; i < screens.Length; ++i)
        {
            // Each screen needs at least one child; every highlight starts hidden.
            highlights[i] = screens[i].transform.GetChild(0).gameObject;
            highlights[i].SetActive(false);
        }
        allIsReady = true;
    }
    
    void OnTasksReceived(ProfileRequestData data)
    {
        // Counts tasks whose cmi_core_score_raw is 0; an error or a missing array leaves 0, which
        // shows the done message.
        nbTasks = 0;
        if (data.Error == ProfileErrors.None)
        {
            JSONArray ar = data.JSON.GetArray("array");
            if (ar != null)
            {
                for (int i = 0; i < ar.Length; i++)
                {
                    JSONValue v = ar[i].Obj.GetValue("cmi_core_score_raw");
                    // Example: scores [0, 75, 0] give nbTasks 2, so the plural homework_todo text
                    // is formatted with 2.
                    if (v.Number == 0)
                    {
                        nbTasks++;
                    }
                    

                }
            }
        }

        if (nbTasks > 0)
        {
            // nog huiswerk!
            screens[0].GetComponent<Renderer>().material.mainTexture = homeworkTexture;

            if (nbTasks == 1)
            {
                homeworkText.text = TextLocalization.Get("homework_todo_single");
            }
            else
            {
                homeworkText.text = String.Format(TextLocalization.Get("homework_todo"), nbTasks);
            }
        }
        else
        {
            // geen huiswerk!
            screens[0].GetComponent<Renderer>().material.mainTexture = noHomeworkTexture;
            homeworkText.text = TextLocalization.Get("homework_done");
        }

        _tasksReceived = true;
    }

    public static void OpenTrainer()
	{
        // Static, so the trainer can be opened without an instance; the URL is the data URL
        // followed by the trainer route.
        ProfileMan.Instance.OpenUrl(String.Format("{0}authenticate/setuserandgototrainer/%TOKEN%", PathInfo.DataURL));
	}

	public void OnScreenClicked(int screenIndex)
	{
		if (!CanInteract)
			return;
		
        if (screenIndex == 0)
            OpenTrainer();
        else
        {
            // Hides this screen's highlight, then opens the trainer for the method mapped to it;
            // the index must be one that SetPedestals filled.
            highlights[screenIndex].SetActive(false);
            ProfileMan.Instance.OpenUrl(String.Format("{0}authenticate/setuserandgototrainer/%TOKEN%/{1}", PathInfo.DataURL, methodsDictionary[screenIndex].name));
        }
	}
	
	public void OnScreenEnter(int screenIndex)
	{
		if (!CanInteract)
			return;
		
        // Screen 0 has no highlight, so hover is ignored there.
        if (screenIndex != 0)
		    highlights[screenIndex].SetActive(true);
	}
	
	public void OnScreenExit(int screenIndex)
	{
		if (!CanInteract)
			return;
		
        if (screenIndex != 0)
		   highlights[screenIndex].SetActive(false);
	}
	
	bool CanInteract { get { return IsLoadableLoaded && GameController.Instance != null && GameController.Instance.HasPlayer && !GameController.Instance.PlayerController.Suspended; } }
    bool allIsReady = false;
    int nbTasks = 0;

    public void ReceiveMethods(ProfileRequestData data)
    {

        // A ProfileNotFound error is skipped without a log and other errors are logged; either way
        // the methods count as received, so loading can finish.
        if (data.Error == ProfileErrors.None)
        {

            SetPedestals(data);
            
        }
        else if (data.Error != ProfileErrors.ProfileNotFound)
        {
            Debug.LogError(string.Format("Getting Methods Data ERROR: {0}", data.Error));
        }

        _methodsReceived = true;
    }

    private void SetPedestals(ProfileRequestData data)
    {
        // Screen 0 is reserved for homework, so methods start at screen 1.
        int count = 1;
        JSONArray ar = data.JSON.GetArray("array");
        
        // With no array, no screen roots are hidden and the graph is not rescanned.
        if (ar == null) return;
            
        foreach(JSONValue val in ar)
        {
            var codeString = val.Obj.GetValue("code").Str;
            // Server codes are matched to local methods by name; an unknown code is skipped, with
            // a warning only if it is enabled.
            var method = methods.FirstOrDefault(m => m.name == codeString);
            if (method == null)
            {
                if (val.Obj.GetNumber("enabled") > 0)
                    Debug.LogWarning(String.Format("Repetitia does not support method {0}", codeString));
                continue;
            }

            // Each enabled, known method takes the next screen. With codes [A enabled, X unknown,
            // B disabled, C enabled], A goes to screen 1 and C to screen 2, leaving count at 3.
            if (val.Obj.GetNumber("enabled") > 0)
            {
                methodsDictionary.Add(count, method);
                
                screens[count].GetComponent<Renderer>().material.mainTexture = method.screenImage;
                count++;
            }
        }

        // Disable unwanted partitions
        for (int i = count; i < screenRoots.Length; ++i)
        {
            // Hides every root from count onward; with count 3, roots 3 and higher are disabled,
            // and root 0 is never hidden.
            screenRoots[i].SetActive(false);
        }

        // Rescans the A* pathfinding graph after the roots are hidden.
        AstarPath.active.Scan();
    }
}
