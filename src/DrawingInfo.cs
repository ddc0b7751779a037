/*
 * Holds one drawing's metadata and builds its image locations: outline and miniature paths under
 * the data URL, and saved-work URLs under the API URL for the current profile id. AddWork keeps
 * the work and miniature lists index-aligned.
 */
using System.Collections.Generic;
using System.IO;
using System;

public class DrawingInfo
{
	public string Id { get; set; }
	public string Category { get; set; }
	public string Filename { get; set; }
	public bool Enabled { get; set; }
	public bool Unlocked { get; set; }
	public int Cost { get; set; }
	public bool StoryDrawing { get; set; }

	/// <summary>
	/// Filled only by AddWork, in step with workMini, so index i in both refers to the same work.
	/// </summary>
	private List<string> work = new List<string>();
	private List<string> workMini = new List<string>();

	public static string GetUrl(string filename)
	{
		return string.Format("{0}{1}/drawings/{2}", PathInfo.ApiURL, Lornevel.MonoSingleton<Lornevel.Networking.ProfileMan>.Instance.Profile.Id, filename);
	}

	public string GetImagePath()
	{
		return Path.Combine(PathInfo.DataURL, string.Format("img/drawings/outlines/{0}", Filename));
	}

	public string GetWorkImagePath(int index)
	{
		// index must be below the number of added works, or the list indexer throws.
		return GetUrl(work[index]);
	}

	public string GetMiniaturePath()
	{
		return Path.Combine(PathInfo.DataURL, string.Format("img/drawings/miniatures/{0}", Filename));
	}

	public string[] GetWorkMiniaturePaths()
	{
		int count = workMini.Count;
		string[] paths = new string[count];
		for (int i = 0; i < count; i++)
		{
			paths[i] = string.Format("{0}{1}/drawings/{2}", PathInfo.ApiURL, Lornevel.MonoSingleton<Lornevel.Networking.ProfileMan>.Instance.Profile.Id, workMini[i]);
		}
		return paths;
	}

	public void AddWork(string fname)
	{
		if(!work.Contains(fname))
		{
			work.Add(fname);
			// Drops directory and extension, e.g. "art/a.png" becomes "a_miniature.png".
			workMini.Add(string.Format("{0}_miniature.png", Path.GetFileNameWithoutExtension(fname)));
		}
	}
}
