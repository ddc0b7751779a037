/*
 * Shows one saved profile on the login screen and passes its clicks to the UGUIStandaloneLogin
 * given in SetData. SetData has to run before any click handler, because every handler calls into
 * that login object. Each SetData call disposes the frame's previous ProfilePicture and creates
 * one for the profile's child id, and OnDestroy disposes the last one.
 */
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Lornevel.UI
{
    /// <summary>
    /// One saved profile on the login screen: the child's name and picture. Clicking the frame
    /// selects it; its buttons log in, remove the saved password or remove the profile.
    /// </summary>
    public class LoginFrameBehaviour : MonoBehaviour, IPointerClickHandler
    {
        public Text nameLabel;
        public Image picture;

        /// <summary>
        /// Shown only while the frame is selected (the highlight and the login button).
        /// </summary>
        public GameObject[] highlightObjects;

        private UGUIStandaloneLogin _login;

        public int Index { get; private set; }

        public LoginProfileData LoginProfile { get; private set; }

        public ProfilePicture ProfilePicture { get; private set; }

        /// <summary>
        /// Every call leaves the frame unhighlighted, even one that was selected, so any
        /// highlighting has to happen after this call.
        /// </summary>
        public void SetData(int index, LoginProfileData data, UGUIStandaloneLogin login)
        {
            Index = index;
            LoginProfile = data;
            _login = login;

            if (nameLabel != null)
            {
                nameLabel.text = data.Name;
            }

            // The previous picture is disposed before it is replaced, so calling SetData again on
            // the same frame keeps only one picture.
            if (ProfilePicture != null)
            {
                ProfilePicture.Dispose();
            }
            ProfilePicture = new ProfilePicture(PathInfo.ApiURL, data.ChildId);
            if (picture != null)
            {
                ProfilePicture.LoadIntoImage(picture);
            }

            Highlight(false);
        }

        public void Highlight(bool highlighted)
        {
            if (highlightObjects == null)
            {
                return;
            }
            // Empty slots in the array are skipped.
            foreach (GameObject highlightObject in highlightObjects)
            {
                if (highlightObject != null)
                {
                    highlightObject.SetActive(highlighted);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnFrameClicked();
        }

        public void OnFrameClicked()
        {
            // OnFrameClicked runs before CurrentFrame is set to this frame, so during that call
            // CurrentFrame still holds the frame selected before.
            _login.OnFrameClicked(this);
            _login.CurrentFrame = this;
        }

        public void OnLoginClicked()
        {
            // This frame becomes current before PerformLogin runs, without the OnFrameClicked call
            // that a click on the frame makes.
            _login.CurrentFrame = this;
            _login.PerformLogin();
        }

        public void OnRemovePasswordClicked()
        {
            _login.RemovePassword(this);
        }

        public void OnDeleteClicked()
        {
            _login.DeleteProfile(this);
        }

        private void OnDestroy()
        {
            if (ProfilePicture != null)
            {
                ProfilePicture.Dispose();
                ProfilePicture = null;
            }
        }
    }
}
