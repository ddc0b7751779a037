/*
 * Behaviour Sikki runs in the timelock state: after its dialog it starts the
 * AA4_ShippingAquamarines timelock, which the timelock loader waits on.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_Timelock : DefaultStoryBehaviour
	{
		protected override void AfterDialogActions(DialogMessageArgs args)
		{
			MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.AA4_ShippingAquamarines);
		}
    }
}
