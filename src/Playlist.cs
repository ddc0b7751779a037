/*
 * Hands out items one at a time, following an index array that holds the play order. Assigning
 * Items rebuilds that array if its length changed and restarts at the first position. Next moves
 * forward and wraps to zero after the last item, reshuffling first when randomOrder is set.
 */
using System.Linq;
using UnityEngine;

public class Playlist<T> {
	// item list
	T[] items;
	public T[] Items { get { return items; } set { items = value; ResetPlaylist(); } }

	// order of items
	int[] playlist;

	// current item index in order
	int index;

	// if true items will be played in a random order
	public bool randomOrder = true;

	public Playlist(System.Collections.Generic.IEnumerable<T> range) { this.Items = range.ToArray(); }

	public Playlist(params T[] items) { this.Items = items.ToArray(); }

	public T CurrentItem { get { return Items[playlist[index]]; } }

	public bool IsLastItem { get { return index + 1 >= playlist.Length; } }

	public void ResetPlaylist() {
		
		if (playlist == null || items.Length != playlist.Length) playlist = Enumerable.Range(0, items.Length).ToArray();
		index = 0;

		if (randomOrder) Shuffle();
	}

	public T Next() {
		index++;
		if (index >= items.Length) {
			if (randomOrder) Shuffle();
			index = 0;
		}
		return CurrentItem;
	}

	public void Shuffle() {
		int n = playlist.Length;
		for (int i = 0; i < n; ++i) {
			// Random.Range excludes its upper bound, so at position 0 the pick falls in 0..n−2.
			// Later swaps never touch position 0, so the item that ended the previous order cannot
			// come first.
			var randomIndex = (playlist.Length > 1 && i == 0 ? UnityEngine.Random.Range(i, n - 1) : UnityEngine.Random.Range(i, n));
			int value = playlist[randomIndex];
			playlist[randomIndex] = playlist[i];
			playlist[i] = value;
		}
	}
}
