/*
 * Panel that lists the current profile's achievements with one instantiated button each, and
 * scrolls the list while a direction button is held. Start reads the profile before building the
 * buttons, and the panel is destroyed on close.
 */
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

namespace Lornevel.UI
{
    public class UGUIAchievementController : UGUIBasePanelController
    {
        private static readonly float scrollSpeed = 0.002f;
        public GameObject achievementButton;
        public GameObject grid;
        public Scrollbar scrollBar;

        public UGUIAtlas iconAtlas;
        public UGUIAtlas backgroundAtlas;

        Profile profile;
        float scrollAmount = 0;
        
        public override bool DestroyOnClose
        {
            get { return true; }
        }

        public override bool BlurBackground
        {
            get { return true; }
        }

        void Start()
        {
            profile = ProfileMan.Instance.Profile;
            CreateButtons();
            FadeIn(2);
        }

        void CreateButtons()
        {
            // Buttons are built only once; a grid that already has children is left as it is.
            if (grid.transform.childCount > 0)
                return;

            for (int i = 0; i < profile.NbAchievements; ++i)
            {
                //Instantiate button
                GameObject rootObject = (GameObject)Instantiate(achievementButton);
                // SetParent with worldPositionStays false keeps the prefab's local layout under
                // the grid.
                rootObject.transform.SetParent(grid.transform, false);

                UGUIAchievementButton controller = rootObject.GetComponent<UGUIAchievementButton>();
                controller.SetController(this);
                controller.IconAtlas = iconAtlas;
                controller.BackgroundAtlas = backgroundAtlas;

                //Show achievements
                if (i >= profile.NbAchievements)
                {
                    rootObject.SetActive(false);
                    continue;
                }

                Achievement achievement = profile.GetAchievement(i);
                controller.Data = achievement;

                // The colour cycles through four values by index: buttons 0, 4 and 8 share one
                // colour, 1, 5 and 9 the next.
                controller.SetColor((AchievementButtonColors)(i % 4));

                controller.SetIcon(achievement.Icon);

                controller.AchievementText = achievement.Label;
                controller.AchievementShortText = achievement.ShortLabel;
                controller.LockedText = achievement.LockedDescription;
                controller.AchievedText = achievement.UnlockedDescription;
                controller.Locked = !achievement.Completed;

                rootObject.SetActive(true);
            }
        }

        /// <summary>
        /// Runs each fixed step, so a held button moves the scrollbar by 0.002 per step; at a 0.02
        /// s fixed timestep that is 0.1 of the bar per second.
        /// </summary>
        private void FixedUpdate()
        {
            if (scrollAmount != 0)
                scrollBar.value += scrollAmount;
        }

        /// <summary>
        /// Next and Previous only set the per-step direction; scrolling continues until
        /// OnDirectionButtonReleased zeroes it.
        /// </summary>
        public void OnNextPressed()
        {
            scrollAmount = scrollSpeed;
        }

        public void OnPreviousPressed()
        {
            scrollAmount = -scrollSpeed;
        }

        public void OnDirectionButtonReleased()
        {
            scrollAmount = 0;
        }
    }
}
