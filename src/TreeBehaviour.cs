using UnityEngine;

public class TreeBehaviour : MonoBehaviour
{
    /// <summary>Dropping snow blocks.</summary>>
    public Animator drop;

    /// <summary>Carrot nose on the snowman.</summary>>
    public Animator nose;

    /// <summary>Mouth on the "snowman".</summary>>
    public Animator mouth;

    /// <summary>To flip between opening and closing the mouth.</summary>>
    private bool isOpen = true;

    /// <summary>
    /// Do stuff when a new snow block is spawned.
    /// </summary>>
    public void spawn()
    {
        // Unassigned animators are skipped.
        if (drop != null)
        {
            drop.SetTrigger("Spawn");
        }

        if (nose != null)
        {
            nose.SetTrigger("PullNoseUp");
        }

        // Randomly open and close the mouth.
        if (mouth != null)
        {
            // The integer overload excludes the max, so status is 0 or 1 with even odds.
            int status = UnityEngine.Random.Range(0, 2);
            if (status == 0)
            {
                // Triggers fire only on a real change; isOpen starts true, so the first switch is
                // a close.
                if (isOpen)
                {
                    mouth.SetTrigger("Close");
                    isOpen = false;
                }
            }
            else
            {
                if (!isOpen)
                {
                    mouth.SetTrigger("Open");
                    isOpen = true;
                }
            }
        }
    }
}
