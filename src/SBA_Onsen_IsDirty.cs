/*
 * Runs the default init, then marks the attached onsen dirty.
 */
using Lornevel.Story;

public class SBA_Onsen_IsDirty : DefaultStoryBehaviour
{

	protected override void DoInit()
	{
		base.DoInit();
        gameObject.GetComponent<OnsenBehaviour>().MakeDirty();
    }
}
