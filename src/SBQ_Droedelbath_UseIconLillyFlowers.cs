/*
 * Runs the lilies stage of the droedel bath. On init it shows water, droedels and lilies and
 * subscribes to quest updates. It refreshes the lilies whenever QA3_GetLillyFlowers is updated, so
 * progress on that quest shows in the bath.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconLillyFlowers : QuestItemsReceiver
{
	private Droedelbath droedelbath;

	protected override void DoInit()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, new Callback<QuestMessageArgs>(this.OnQuestUpdated));
		this.droedelbath = base.GetComponent<Droedelbath>();
		this.droedelbath.SetWaterActive(true);
		this.droedelbath.SetDroedelsActive(true);
		this.droedelbath.SetLeliesActive();
		base.DoInit();
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.QA3_GetLillyFlowers)
		{
			this.droedelbath.SetLeliesActive();
		}
	}
}
