/*
 * Static helpers that report player actions to the server. Each helper builds a small JSON payload
 * and passes it to ReportAction, which wraps it with an action type and posts it to the profile's
 * actions endpoint. Most helpers also log an analytics event, but only when PathInfo.IsLive.
 * Reports are dropped when no profile exists, and any reply goes to the given callback or, by
 * default, to the profile's achievement handler.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;

public static class Actions
{
	/// <summary>
	/// Calls the complete cloth action.
	/// </summary>
	public static void UnlockClothing(string clothId, System.Action<ProfileRequestData> callback)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Clothes", "Unlock", clothId);
		}
		JSONObject data = new JSONObject {{"clothId",clothId}};
		ReportAction("unlock_cloth", data, callback);
	}

	public static void MadePurchase(string itemId)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Clothes", "Purchase", itemId);
		}
		JSONObject data = new JSONObject {{"itemId",itemId}};
		ReportAction("made_purchase", data);
	}

	/// <summary>
	/// Calls the read book action.
	/// </summary>
	public static void ReportBookReadAction(string bookId, string title)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Books", "Read", title);
		}
		JSONObject data = new JSONObject {{"bookid",bookId}};
		ReportAction("read_book", data);
	}

	public static void PlayedGameAction(string gameId, int score)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Games", "Play", gameId);
		}
		// The score is sent as a number next to the game id.
		JSONObject data = new JSONObject {{"gameId", gameId}, {"score", score}};
		ReportAction("played_game", data);
	}

	public static void ReportEnteredRoomAction(string roomName, string prevRoomId, float timeInPrevRoom)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Rooms", "Enter", roomName);
			// The time spent in the previous room is truncated to an int to serve as the event
			// value.
			GoogleAnalyticsHelper.LogEvent("Rooms", "Leave", prevRoomId, (int)timeInPrevRoom);
		}
		JSONObject data = new JSONObject();
		// The analytics above still get the raw names, because any room whose name contains
		// "Secretia" is only folded into the single id "Secretia" here; for example "SecretiaHall"
		// is reported as "Secretia".
		if (roomName.Contains("Secretia")) {
			roomName = "Secretia";
		}
		if (prevRoomId.Contains("Secretia")) {
			prevRoomId = "Secretia";
		}
		data.Add("roomId", roomName);
		data.Add("previousRoomId", prevRoomId);
		data.Add("timeInPrevious", (int)timeInPrevRoom);
		ReportAction("entered_room", data);
	}

	public static void HarvestAction(string name)
	{
		JSONObject data = new JSONObject { {"name", name} };
		ReportAction("harvest", data);
		// A harvest is posted twice: once as its own action and once as a press of the "Harvest"
		// button.
		PressedButtonAction("Harvest");
	}

	public static void TalkedAction(string dialogId)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Dialogs", "Talk", dialogId);
		}
		JSONObject data = new JSONObject {{"dialogId",dialogId}};
		ReportAction("talked_with_npc", data);
	}

	public static void CompletedQuestAction(string questId)
	{
		JSONObject data = new JSONObject {{"questId",questId}};
		ReportAction("completed_quest", data);
	}

	public static void CollectedAction()
	{
		JSONObject data = new JSONObject();
		ReportAction("collected", data);
	}

	public static void FinishedMaze(int kwetonsCollected, System.Action<ProfileRequestData> callback)
	{
		JSONObject data = new JSONObject {{"coins", kwetonsCollected}};
		ReportAction("finished_maze", data, callback);
	}

	public static void RunThrough(float runTime)
	{
		JSONObject data = new JSONObject {{"runTime", runTime}};
		ReportAction("run_through", data);
	}

	public static void ActivatedHintAction(string hintId)
	{
		JSONObject data = new JSONObject {{"hintId",hintId}};
		ReportAction("activated_hint", data);
	}

	/// <summary>
	/// Calls the button pressed action.
	/// </summary>
	public static void PressedButtonAction(string buttonId)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Buttons", "Click", buttonId);
		}
		JSONObject data = new JSONObject {{"buttonId",buttonId}};
		ReportAction("pressed_button", data);
	}

	/// <summary>
	/// Calls the dancing action.
	/// </summary>
	public static void DancedAction(float duration)
	{
		JSONObject data = new JSONObject {{"duration", duration}};
		ReportAction("danced", data);
	}

	public static void ChangedAvatarAction(float timeInDressRoom)
	{
		// Time in the dress room is truncated to whole units; DancedAction, by contrast, sends its
		// duration as a float.
		JSONObject data = new JSONObject { { "timeInDressRoom", (int)timeInDressRoom } };
		ReportAction("changed_avatar", data);
	}

	public static void MadeDrawing(string drawingId)
	{
		if (PathInfo.IsLive) {
			GoogleAnalyticsHelper.LogEvent("Drawings", "Draw", drawingId);
		}
		JSONObject data = new JSONObject { {"drawing", drawingId} };
		ReportAction("made_drawing", data);
	}

	public static void ReportAction(string actionType, JSONObject actionData)
	{
		// Passing no callback means the reply is handled by the profile's OnAchievementReceived.
		ReportAction(actionType, actionData, null);
	}

	private static void ReportAction(string actionType, JSONObject actionData, System.Action<ProfileRequestData> callback)
	{
		// Without a profile nothing is posted and the callback is never called. Any analytics
		// event has already been logged by the caller.
		if (!ProfileMan.HasProfile)
			return;
		// Every request has the shape {"type": action name, "data": payload}.
		JSONObject reqData = new JSONObject { {"type", actionType}, {"data", actionData} };
		if (callback == null) {
			callback = MonoSingleton<ProfileMan>.Instance.Profile.OnAchievementReceived;
		}
		MonoSingleton<ProfileMan>.Instance.PostData("child/actions/", reqData, callback);
	}

}
