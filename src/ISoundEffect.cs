/// <summary>
/// Applies the current game volume to the sound.
/// </summary>
public interface ISoundEffect
{
  void SyncWithGameVolume();
}
