/*
 * Shows one child of each of two optional transforms, picking the index from a playlist of child
 * indices. The playlists are static: the first instance whose Awake finds them null builds them,
 * and every instance then shares them, even if its own child count differs.
 */
using UnityEngine;
using Lornevel;

public class DeVliegendeVogelAardman : MonoBehaviour
{

    public Transform FlyingAardman;
    public Transform StandingAardman;
    private static Playlist<int> FlyingAardmanPlayList;
    private static Playlist<int> StandingAardmanPlayList;

    private void Awake()
    {
        if (FlyingAardman != null && FlyingAardmanPlayList == null)
        {
            PreparePlaylists(FlyingAardman, out FlyingAardmanPlayList);
        }

        if (StandingAardman != null && StandingAardmanPlayList == null)
        {
            PreparePlaylists(StandingAardman, out StandingAardmanPlayList);
        }
    }

    void PreparePlaylists(Transform aardman, out Playlist<int> playlist)
    {
        // Fills indices 0 to count - 1; three children give {0, 1, 2}.
        int count = aardman.childCount;
        int[] sizes = new int[count];
        for (int i = 0; i < sizes.Length; i++)
        {
            sizes[i] = i;
        }
        playlist = new Playlist<int>(sizes);
    }

    void UpdateVisual()
    {
        if (FlyingAardman != null)
        {
            ShowRandomAardman(FlyingAardman, FlyingAardmanPlayList);
        }

        if (StandingAardman != null)
        {
            ShowRandomAardman(StandingAardman, StandingAardmanPlayList);
        }
    }

    void ShowRandomAardman(Transform aardman, Playlist<int> playList)
    {
        // Every child whose index differs from the pick is deactivated, so an out-of-range pick
        // hides them all.
        int show = playList.Next();

        int count = aardman.childCount;
        for (int i = 0; i < count; i++)
        {
            aardman.GetChild(i).gameObject.SetActive(i == show);
        }
    }
}
