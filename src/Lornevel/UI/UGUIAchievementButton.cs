/*
 * Drives one achievement entry in a UGUI list: a normal face (icon, background, short label, lock
 * overlay) and two detail panels, achieved and locked, chosen by the Locked flag. Awake finds and
 * caches the child Text and Image components by child name, so the text setters, SetIcon, SetColor
 * and ApplyLockedStatus depend on it having run. SetController stores the owning controller and
 * runs Awake again. A click shows the matching detail panel under the controller, hides the normal
 * face, and plays the label clip and then the status clip through the controller. While a panel is
 * open, Update closes it on any mouse press that does not hit this button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel.Story;

namespace Lornevel.UI
{
	[RequireComponent(typeof(Button))]
	public class UGUIAchievementButton : MonoBehaviour
	{
		public UGUIAtlas IconAtlas { get; set; }
		public UGUIAtlas BackgroundAtlas { get; set; }

		private UGUIAchievementController myPanel;

		private UGUIAchievementController MyPanel => myPanel;

		public GameObject normal;
		private Text normalLabel;
		public GameObject achieved;
		private Text achievedLabel;
		public GameObject locked;
		private Text lockedLabel;
		private Text achievedTitleLabel;
		private Text lockedTitleLabel;
		private Image normalIcon;
		private Image achievedIcon;
		private Image lockedIcon;
		private Image lockSprite;
		private Image normalBackground;

		public Lornevel.Story.Achievement Data { get; set; }

		private bool isLocked=true;
		public bool Locked
		{
			get{return isLocked;}
			// The setter redraws at once, so Locked should only be set after Awake has cached the
			// lock sprite, background and icon.
			set{ isLocked = value; ApplyLockedStatus(); }
		}

		public string AchievementShortText
		{
			get{ return normalLabel.text; }
			set{ normalLabel.text = value; }
		}

		public string AchievementText
		{
			get{ return achievedTitleLabel.text; }
			set{ achievedTitleLabel.text = value; lockedTitleLabel.text = value; }
		}

		public string AchievedText
		{
			get{ return achievedLabel.text; }
			set{ achievedLabel.text = value; }
		}

		public string LockedText
		{
			get{ return lockedLabel.text; }
			set{ lockedLabel.text = value; }
		}

		void ApplyLockedStatus()
		{
			lockSprite.gameObject.SetActive(Locked);
			// Locked entries get a white tint at 0.5 alpha, so the background and icon keep their
			// sprite colours but show at half opacity.
			float opacity = Locked ? 0.5f : 1f;
			Color col = new Color(1f, 1f, 1f, opacity);
			normalBackground.color = col;
			normalIcon.color = col; 
		}

		public AchievementButtonColors buttonColor;
		public void SetColor(AchievementButtonColors color)
		{
			buttonColor = color;
			if (BackgroundAtlas != null) {
				// The sprite is looked up by the enum member's name, so the background atlas needs
				// one sprite per AchievementButtonColors value; with no atlas only the field
				// changes, and Start applies it if an atlas is set by then.
				normalBackground.sprite = BackgroundAtlas.GetSprite (buttonColor.ToString ());
			}
		}

		public void SetIcon(string iconName)
		{
			if (IconAtlas != null) {
				normalIcon.sprite    = IconAtlas.GetSprite (iconName);
				achievedIcon.sprite  = IconAtlas.GetSprite (iconName);
				lockedIcon.sprite    = IconAtlas.GetSprite (iconName);
			}
		}

		public void SetController(UGUIAchievementController controller)
		{
			this.myPanel = controller;
			// Running Awake here puts the child lookups in place whether or not Unity has called
			// Awake yet.
			Awake();
		}

		public void Awake()
		{
			normalLabel = normal.transform.Find("Label").GetComponent<Text>();
			achievedLabel = achieved.transform.Find("Label").GetComponent<Text>();
			lockedLabel = locked.transform.Find("Label").GetComponent<Text>();
			achievedTitleLabel = achieved.transform.Find("Title").GetComponent<Text>();
			lockedTitleLabel = locked.transform.Find("Title").GetComponent<Text>();
			normalIcon = normal.transform.Find("Icon").GetComponent<Image>();
			achievedIcon = achieved.transform.Find("Icon").GetComponent<Image>();
			lockedIcon = locked.transform.Find("Icon").GetComponent<Image>();
			lockSprite = normal.transform.Find("Lock").GetComponent<Image>();
			normalBackground = normal.transform.Find("Background").GetComponent<Image>();
		}

		private void Start()
		{
			ApplyLockedStatus();

			if (BackgroundAtlas != null) {
				normalBackground.sprite = BackgroundAtlas.GetSprite (buttonColor.ToString ());
			}
		}
		
		public void OnClick()
		{
			ToggleDesc();
		}

		private bool descVisible;
		private void ToggleDesc()
		{
			// The flag flips first, so the audio coroutines, which check it after waiting, skip
			// the status clip once the panel has been closed.
			descVisible = !descVisible;

			if (Locked) {
				locked.SetActive(descVisible);
				if (descVisible) {
					// Reparenting under the controller's transform takes the panel out of this
					// button; closing moves it back.
					locked.transform.parent = MyPanel.transform;
					normal.SetActive(false);
					StartCoroutine(PlayLockedAudio());
				} else {
					locked.transform.parent = transform;
					normal.SetActive(true);
				}

			} else {
				achieved.SetActive(descVisible);
				if (descVisible) {
					achieved.transform.parent = MyPanel.transform;
					StartCoroutine(PlayUnlockedAudio());
					normal.SetActive(false);
				} else {
					achieved.transform.parent = transform;
					normal.SetActive(true);
				}

				// The transform.parent setter keeps world scale, so local scale is reset after
				// each reparent.
				achieved.transform.localScale = Vector3.one;
			}
		}

		IEnumerator PlayLockedAudio()
		{
			// Clips are read only after loading finishes, and the label clip's full length is
			// waited out before the status clip.
			yield return StartCoroutine(AudioLoaderExtentions.LoadAudio(Data));

			if (Data.LabelAudio != null) {
				MyPanel.PlayAudio(Data.LabelAudio, true);
				yield return new WaitForSeconds(Data.LabelAudio.length);
			}

			if (Data.LockedAudio != null && descVisible) {
				MyPanel.PlayAudio(Data.LockedAudio, true);
			}
		}

		IEnumerator PlayUnlockedAudio()
		{
			yield return StartCoroutine(AudioLoaderExtentions.LoadAudio(Data));

			if (Data.LabelAudio != null) {
				MyPanel.PlayAudio(Data.LabelAudio, true);
				yield return new WaitForSeconds(Data.LabelAudio.length);
			}

			if (Data.UnlockedAudio != null && descVisible) {
				MyPanel.PlayAudio(Data.UnlockedAudio, true);
			}

		}

		private void Update()
		{
			if (descVisible) {
				if(Input.GetMouseButton(0) || Input.GetMouseButton(1) ||Input.GetMouseButton(2)) {
					RaycastHit hitInfo;
					Ray cameraRay = UIController.Instance.uiCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
					GameObject hit = Physics.Raycast(cameraRay, out hitInfo, 50f, 1 << LayerMask.NameToLayer("UI")) ?
						hitInfo.collider.gameObject :
						null;
					// A press on this button is left to OnClick so the panel does not toggle
					// twice; any other hit, the opened panel included, or a miss within the
					// 50-unit UI-layer ray closes it.
					if (hit != gameObject) {
						ToggleDesc();
					}
				}
			}
		}
	}
}
