/*
 * Cycles through an ordered list of entries that are either fixed strings or shuffled groups of
 * strings. NextSentence calls ToString on each entry in turn, so a string comes back as is while a
 * group returns its next line and advances. HasFinished and each group's ReachedEnd record a
 * completed pass, and Reset clears them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loop back to the beginning of the collection and the containing sublists one we got all the way to the end
/// </summary>
public class OnelinerCollection
{
    /// <summary>
    /// A group of lines read in random order; after its last line it reshuffles and starts over, so
    /// a line may repeat straight away across the wrap.
    /// </summary>
    private class OnelinerList
    {
        #region Fields
        private int currentIndex;
        private List<string> oneliners;
        private bool reachedEnd;
        #endregion

        #region Constructors
        public OnelinerList(string[] oneliners)
        {
            System.Random rnd = new System.Random();
            this.oneliners = oneliners.OrderBy(liner => rnd.Next()).ToList();
        }
        #endregion

        #region Properties
        public bool ReachedEnd { get { return this.reachedEnd; } }

        public string Nextline
        {
            get
            {
                // With three lines, the third read returns the last one, then the index wraps to
                // 0, the list is reshuffled and ReachedEnd stays true until Reset.
                var next = oneliners[currentIndex++];

                if (currentIndex == oneliners.Count)
                {
                    currentIndex = 0;
                    oneliners = oneliners.OrderBy(liner => Random.value).ToList();
                    reachedEnd = true;
                }
                return next;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears only the flag; the read position and order are kept.
        /// </summary>
        public void Reset()
        {
            reachedEnd = false;
        }

        public override string ToString()
        {
            return Nextline;
        }
        #endregion
    }

    private int currentIndex;
    private List<object> onelinerGroups = new List<object>();
    private bool hasFinished;

    public OnelinerCollection(params object[] oneliners)
    {
        foreach (var liner in oneliners)
        {
            if (liner is string)
            {
                Add(liner as string);
            }
            else if (liner is string[])
            {
                Add(liner as string[]);
            }
            else
            {
                // Other values are logged and skipped, so they take no slot.
                Debug.LogWarning("Can only add a \"string\" or \"string[]\" to a OnelinerCollection");
            }
        }
    }

    public void Add(string[] onelinerGroup)
    {
        onelinerGroups.Add(new OnelinerList(onelinerGroup));
    }

    public void Add(string oneliner)
    {
        onelinerGroups.Add(oneliner);
    }

    public string NextSentence
    {
        get
        {
            string next = onelinerGroups[currentIndex++].ToString();
            if (currentIndex == onelinerGroups.Count)
            {
                hasFinished = true;
                currentIndex = 0;
            }

            return next;
        }
    }

    /// <summary>
    /// Reading a group here also advances that group, because ToString draws its next line.
    /// </summary>
    public string GetSentence(int index)
    {
        if (index >= onelinerGroups.Count)
        {
            Debug.LogError("Index out of range");
            return string.Empty;
        }
        return onelinerGroups[index].ToString();
    }

    public bool HasFinished { get { return this.hasFinished; } }

    /// <summary>
    /// Fixed strings have no position, so they report true.
    /// </summary>
    public bool HasSentenceGroupEnded(int index)
    {
        if (onelinerGroups[index] is OnelinerList)
        {
            return (onelinerGroups[index] as OnelinerList).ReachedEnd;
        }
        return true;
    }

    public void Reset()
    {
        hasFinished = false;
        onelinerGroups.ForEach(g =>
        {
            if (g is OnelinerList)
            {
                (g as OnelinerList).Reset();
            }
        });
        currentIndex = 0;
    }
}
