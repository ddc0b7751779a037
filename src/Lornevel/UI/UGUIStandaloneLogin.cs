/*
 * Runs the standalone login panel: it keeps a list of saved login profiles in PlayerPrefs, shows
 * one frame per profile in a horizontal scroll area, and runs a login form with school code,
 * group, class number and password. Saved profiles load in SetupProfiles and are written back
 * through SaveProfiles. A new login goes through the form to CheckCredentials, then through the
 * name and avatar popups, and ends in CreateProfileLocal. Logging in from a frame goes through
 * PerformLogin and OnLoginResult. The shared _loginAttempt carries the profile through these
 * asynchronous ProfileMan callbacks, and _busy stops a second request from starting while one is
 * running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel.Loca;
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Lornevel.UI
{
    public class UGUIStandaloneLogin : UGUIBasePanelController
    {
        private const string logonTextId = "login_again";
        private const string newProfileTextId = "login_newprofile";

        /// <summary>
        /// Set just before a CheckCredentials or Login request and cleared first thing in its
        /// callback, so repeated clicks or Enter presses cannot start overlapping requests.
        /// </summary>
        private bool _busy;

        //Login Profile
        private LoginProfileData _loginAttempt;
        public Image ProfileImage;

        //Profile list
        public GameObject frameContainer;
        /// <summary>
        /// Frames in the order they were created. Each new frame is placed first among its
        /// siblings, so the on-screen order is the reverse of this list.
        /// </summary>
        private readonly List<LoginFrameBehaviour> frames = new List<LoginFrameBehaviour>();

        //saving
        public string prefsKey = "savedprofilesv2";
        /// <summary>
        /// Mirror of the PlayerPrefs entry. New profiles are inserted at index 0, and each
        /// SaveProfiles call writes the whole array back.
        /// </summary>
        private JSONArray _savedProfiles;
        private EventSystem _system;

        //messagePopup
        public LoginPopupMessage messagePopup;
        public LoginChooseNamePopup chooseNamePopup;
        public LoginChooseAvatarPopup chooseAvatarPopup;
        /// <summary>
        /// Group ids from the last class lookup, lined up with the dropdown options shifted by one,
        /// because option 0 is the placeholder.
        /// </summary>
        private int[] _groupIds;

        public LoginFrameBehaviour CurrentFrame { get; set; }

        //new profile
        public GameObject newProfile;
        public GameObject newProfileForm;
        public GameObject newProfileImage;
        public Text newProfileName;

        public GameObject profileFrameProto;

        public GameObject scrollButtons;
        public ScrollRect scrollRect;

        //ExitButton
        public GameObject quitGameButton;

        public InputField schoolCode;
        public Dropdown group;
        public InputField classNumber;
        public InputField password;

        public static readonly string UserChangedAPIMessage = "UserChangedAPIMessage";

        private IntroController intro;

        public override bool IsOverlay => true;

        /// <summary>
        /// Maps the dropdown index to a group id, or -1 when nothing real is chosen. With _groupIds
        /// {12, 40}: value 2 gives _groupIds[1] = 40, value 0 (the placeholder) gives -1, and a
        /// null array also gives -1.
        /// </summary>
        private int GroupId
        {
            get
            {
                var groupIndex = group.value;
                return _groupIds != null && groupIndex >= 1 && groupIndex < _groupIds.Length + 1 ? _groupIds[groupIndex - 1] : -1;
            }
        }

        private int ClassNumber
        {
            get
            {
                // A failed parse leaves temp at 0, so "12a" or an empty field both read as class
                // number 0.
                int.TryParse(classNumber.text, out var temp);
                return temp;
            }
        }

        private string Password => password.text;

        /// <summary>
        /// Hides the quit button on Android and iOS, caches the EventSystem for Update, loads the
        /// profile frames and starts with the form hidden. The Intro scene stays inactive until
        /// OnLoginResult succeeds.
        /// </summary>
        public void Start()
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                quitGameButton.SetActive(false);

            _system = EventSystem.current;

            SetupProfiles();
            HideLoginForm();

            intro = GameObject.Find("Intro").GetComponent<IntroController>();
            intro.scene.SetActive(false);
        }

        /// <summary>
        /// Rebuilds the frame list from the PlayerPrefs entry for the current API location, so each
        /// location keeps its own saved profiles. ChangeAPILocation calls this again after a
        /// switch.
        /// </summary>
        private void SetupProfiles()
        {
            frames.Clear();

            //load profiles
            prefsKey = $"{PathInfo.Location}_savedprofilesv2";
            var savedProfilesString = PlayerPrefs.GetString(prefsKey);
            _savedProfiles = !string.IsNullOrEmpty(savedProfilesString) ? JSONArray.Parse(savedProfilesString) : new JSONArray();

            // Walks from the end, so the entry at index 0 sends its lookup last. Frames appear as
            // their username lookups return, not all at once.
            for (var i = _savedProfiles.Length - 1; i >= 0; i--)
            {
                if (_savedProfiles[i].Obj != null)
                    CreateProfileGO(_savedProfiles[i].Obj);
            }

            scrollRect.horizontalNormalizedPosition = 0;
        }

        /// <summary>
        /// Asks the server for the profile's display name before building a frame. An unknown child
        /// id makes no frame; its saved entry is dropped instead. The optional callback runs only
        /// after a frame was added.
        /// </summary>
        private void CreateProfileGO(JSONObject profile, Action profileGoCreated = null)
        {
            var data = new LoginProfileData(profile ?? new JSONObject());

            ProfileMan.Instance.GetUsername(data.ChildId, usernameData =>
            {
                if (usernameData.Error == ProfileErrors.None)
                {
                    var container = Instantiate(profileFrameProto);
                    container.transform.SetParent(frameContainer.transform);
                    container.transform.SetAsFirstSibling();
                    container.GetComponent<RectTransform>().localScale = Vector3.one;

                    var frame = container.GetComponent<LoginFrameBehaviour>();

                    var avatarName = usernameData.JSON.GetString("avatarname");
                    // The avatar name is preferred, and the account username is the fallback when
                    // it is empty.
                    data.Name = string.IsNullOrEmpty(avatarName) ? usernameData.JSON.GetString("username") : avatarName;

                    // The frame gets its index in the list and a reference back to this panel for
                    // click, delete and password callbacks.
                    frame.SetData(frames.Count, data, this);

                    frames.Add(frame);
                    CheckScrollButtons();

                    profileGoCreated?.Invoke();
                }
                else if (usernameData.Error == ProfileErrors.ProfileNotFound)
                {
                    // Removes only the first saved entry with this child id, then persists the
                    // shorter list.
                    for (var i = 0; i < _savedProfiles.Length; i++)
                    {
                        var saveData = _savedProfiles[i].Obj;
                        if (saveData.GetNumber("childid") == data.ChildId)
                        {
                            _savedProfiles.Remove(i);
                            break;
                        }
                    }

                    SaveProfiles();
                }
            });
        }

        /// <summary>
        /// Hides the scroll buttons only when every frame fits and the list sits at its start.
        /// Example: a view of 800 minus 20 left padding is 780, and 200-wide cells give 3 at once;
        /// 3 frames at position 0 hide the buttons, a 4th shows them.
        /// </summary>
        private void CheckScrollButtons()
        {
            //check appear
            var scrollWidth = scrollRect.gameObject.GetComponent<RectTransform>().rect.width - scrollRect.content.GetComponent<GridLayoutGroup>().padding.left;
            var cellWidth = scrollRect.content.GetComponent<GridLayoutGroup>().cellSize.x;
            var profilesesShownAtOnce = (int) (scrollWidth / cellWidth);
            if (frames.Count <= profilesesShownAtOnce && Mathf.Approximately(scrollRect.horizontalNormalizedPosition, 0))
            {
                scrollButtons.SetActive(false);
            }
            else
            {
                scrollButtons.SetActive(true);
            }
        }

        #region LoginForm

        /// <summary>
        /// Resets every field and the group dropdown to its placeholder, then swaps the frame list
        /// for the form. The profile picture or the generic new-profile image is shown depending on
        /// showProfileImage.
        /// </summary>
        private void ShowLoginForm(string message, bool showProfileImage)
        {
            SetGroupValueToEmpty();
            
            schoolCode.text = string.Empty;
            classNumber.text = string.Empty;
            password.text = string.Empty;

            newProfileForm.SetActive(true);
            newProfileName.text = message;
            ProfileImage.gameObject.SetActive(showProfileImage);
            newProfileImage.SetActive(!showProfileImage);
            newProfile.SetActive(false);

            scrollRect.gameObject.SetActive(false);
            scrollButtons.SetActive(false);
        }

        /// <summary>
        /// Fills the form again after a failed login. The group can only be restored after the
        /// class list for the school code comes back.
        /// </summary>
        private void ShowLoginForm(string message, bool showProfileImage, int previousSchoolCode, int previousGroupId, int previousClassNumber)
        {
            ShowLoginForm(message, showProfileImage);

            classNumber.text = previousClassNumber.ToString();

            schoolCode.text = previousSchoolCode.ToString();

            ProfileMan.Instance.GetClasses(previousSchoolCode, classData =>
            {
                ParseClassData(classData.JSON);

                // The +1 skips the placeholder. An id no longer in the list gives IndexOf -1, so
                // the value becomes 0 and the placeholder is shown.
                var index = Array.IndexOf(_groupIds, previousGroupId); 
                group.value = index + 1;
                group.RefreshShownValue();
            });
        }

        /// <summary>
        /// Clears the options without adding the placeholder and nulls _groupIds, so GroupId reads
        /// -1 until a new class lookup.
        /// </summary>
        private void HideLoginForm()
        {
            schoolCode.text = string.Empty;
            group.options.Clear();
            classNumber.text = string.Empty;
            password.text = string.Empty;
            _groupIds = null;
            
            newProfileForm.SetActive(false);
            newProfile.SetActive(true);
            scrollRect.gameObject.SetActive(true);
            CheckScrollButtons();
        }

        private void DeselectPreviousFrame()
        {
            CurrentFrame = null;
            foreach (var f in frames)
                f.Highlight(false);
        }

        /// <summary>
        /// Leaves only the placeholder option, which makes GroupId return -1.
        /// </summary>
        private void SetGroupValueToEmpty()
        {
            group.options.Clear();
            AddNoSchoolcodeSelectedOption();
            group.value = 0;
            group.RefreshShownValue();
        }

        private void AddNoSchoolcodeSelectedOption()
        {
            group.options.Add(new Dropdown.OptionData(TextLocalization.Get("login_classname")));
        }

        public void OnNewProfileClick()
        {
            ShowLoginForm(TextLocalization.Get(newProfileTextId), false);
        }

        public void OnBackClick()
        {
            HideLoginForm();
        }

        /// <summary>
        /// Checks the fields in order (school code, group, class number, password) and shows the
        /// first missing one in a popup. When all are present, it builds a fresh _loginAttempt and
        /// checks it with the server.
        /// </summary>
        public void OnLoginConfirmClick()
        {
            if (_busy) return;

            //validate
            if (string.IsNullOrEmpty(schoolCode.text))
            {
                messagePopup.ShowMessage(null, TextLocalization.Get("login_noschoolTitle"), TextLocalization.Get("login_noschoolText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                return;
            }

            if (GroupId == -1)
            {
                messagePopup.ShowMessage(null, TextLocalization.Get("login_noclassTitle"), TextLocalization.Get("login_noclassText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                return;
            }

            if (string.IsNullOrEmpty(classNumber.text))
            {
                messagePopup.ShowMessage(null, TextLocalization.Get("login_noclassnumberTitle"), TextLocalization.Get("login_noclassnumberText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                return;
            }

            if (string.IsNullOrEmpty(password.text))
            {
                messagePopup.ShowMessage(null, TextLocalization.Get("login_nopasswordTitle"), TextLocalization.Get("login_nopasswordText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                return;
            }

            _loginAttempt = new LoginProfileData(new JSONObject());
            // Stores the parsed code from SchoolCodeEntry, not the raw text, so saved entries
            // match what SaveProfiles compares.
            _loginAttempt.SchoolCode = new SchoolCodeEntry(schoolCode.text).Code;
            _loginAttempt.GroupId = GroupId;
            _loginAttempt.ClassNumber = ClassNumber;
            _loginAttempt.Password = Password;

            CheckCredentials();
        }

        private void CheckCredentials()
        {
            if (_busy) return;
            _busy = true;

            ProfileMan.Instance.CheckCredentials(_loginAttempt.ToLoginData(), OnCredentailsChecked);
        }

        /// <summary>
        /// Logs in from the selected frame. A stored password goes straight to the server; an empty
        /// one, as left by RemovePassword, opens the form instead.
        /// </summary>
        public void PerformLogin()
        {
            if (_busy) return;
            _loginAttempt = CurrentFrame.LoginProfile;

            if (!string.IsNullOrEmpty(_loginAttempt.Password))
            {
                _busy = true;
                ProfileMan.Instance.Login(_loginAttempt.ToLoginData(), OnLoginResult);
            }
            else
            {
                RetryPassword(_loginAttempt);
            }
        }

        /// <summary>
        /// Labels the form with the selected frame's name and picture, or the new-profile text if
        /// no frame is selected. When profile data is passed, school code, class number and group
        /// are filled in again; the password is not.
        /// </summary>
        public void RetryPassword(LoginProfileData loginProfileData)
        {
            string label;
            bool showProfileImage;

            if (CurrentFrame != null)
            {
                label = CurrentFrame.LoginProfile.Name;
                showProfileImage = true;

                CurrentFrame.ProfilePicture.LoadIntoImage(ProfileImage);
            }
            else
            {
                label = TextLocalization.Get(newProfileTextId);
                showProfileImage = false;
            }

            if (loginProfileData != null)
            {
                ShowLoginForm(label, showProfileImage, loginProfileData.SchoolCode, loginProfileData.GroupId, loginProfileData.ClassNumber);
            }
            else
            {
                ShowLoginForm(label, showProfileImage);
            }
        }

        #endregion

        #region scroll

        public void OnRightScrollClick()
        {
            var width = PageWidth();
            float newPosition;
            // The compound assignment moves the list and also gives back the new position for the
            // test; reaching 1 or beyond is clamped to the end.
            if ((newPosition = scrollRect.horizontalNormalizedPosition += width) < 1f)
            {
                scrollRect.horizontalScrollbar.value += width;
            }
            else
            {
                scrollRect.horizontalNormalizedPosition = 1f;
            }
        }

        public void OnLeftScrollClick()
        {
            var width = PageWidth();
            float newPosition;
            // Same as the right scroll, but clamped at 0 when the step passes the start.
            if ((newPosition = scrollRect.horizontalNormalizedPosition -= width) > 0f)
            {
                scrollRect.horizontalScrollbar.value -= width;
            }
            else
            {
                scrollRect.horizontalNormalizedPosition = 0f;
            }
        }

        /// <summary>
        /// Returns one page of scrolling as a fraction of the normalized range: the width of one
        /// cell over the width that can scroll, times the cells visible at once. Example: content
        /// 1600, left and right padding 40, view 780, cell 200 gives 3 cells, and 200 / 780 × 3 ≈
        /// 0.77.
        /// </summary>
        private float PageWidth()
        {
            var profileContent = scrollRect.content.rect.width;
            var paddingAndSpacing = (scrollRect.content.GetComponent<GridLayoutGroup>().padding.left + scrollRect.content.GetComponent<GridLayoutGroup>().padding.right);
            var scrollAreaWidth = scrollRect.gameObject.GetComponent<RectTransform>().rect.width - scrollRect.content.GetComponent<GridLayoutGroup>().padding.left;
            var cellWidth = scrollRect.content.GetComponent<GridLayoutGroup>().cellSize.x;
            var profilesesShownAtOnce = (int) (scrollAreaWidth / cellWidth);
            return (cellWidth / (profileContent - paddingAndSpacing - scrollAreaWidth)) * profilesesShownAtOnce;
        }

        #endregion

        #region callbacks

        /// <summary>
        /// Runs when school code editing ends. Enter is read in the same frame to decide whether
        /// focus should move to the dropdown once the class list arrives. A valid code with the
        /// test flag switches the API location when it differs from the current one.
        /// </summary>
        public void OnSchoolCodeSubmitted()
        {
            if (!string.IsNullOrEmpty(schoolCode.text))
            {
                // Kept so the selection can be compared after the option list is rebuilt.
                var currentGroup = GroupId;

                var goToNextField = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
                
                var schoolCodeEntry = new SchoolCodeEntry(schoolCode.text);
                if (schoolCodeEntry.IsValid)
                {
                    if (schoolCodeEntry.IsTestAPI && !PathInfo.IsPublicTest)
                        ChangeAPILocation(ApiLocation.PublicTest);

                    if (!schoolCodeEntry.IsTestAPI && PathInfo.IsPublicTest)
                        ChangeAPILocation(ApiLocation.Live);
                }
                
                ProfileMan.Instance.GetClasses(schoolCodeEntry.Code, classData =>
                {
                    if (ParseClassData(classData.JSON))
                    {
                        // The same index may now point at another group. If id 40 was at index 2
                        // and the new list has id 7 there, the selection goes back to the
                        // placeholder; entering the same school again keeps it.
                        if (GroupId != currentGroup)
                        {
                            //reset to nothing
                            group.value = 0;
                            group.RefreshShownValue();
                        }

                        if (goToNextField)
                        {
                            group.Select();
                            group.Show();
                        }
                    }
                    else
                    {
                        SetGroupValueToEmpty();
                        messagePopup.ShowMessage(null, TextLocalization.Get("login_wrongschoolTitle"), TextLocalization.Get("login_wrongschoolText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                    }
                });
            }
        }

        public void OnClassNameSubmitted()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                classNumber.Select();
        }

        public void OnClassNumberSubmitted()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                password.Select();
        }

        public void OnPasswordSubmitted()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                OnLoginConfirmClick();
        }

        /// <summary>
        /// Rebuilds the dropdown from the server reply. The placeholder always comes first, and the
        /// result is true only when the reply has an "array" list.
        /// </summary>
        private bool ParseClassData(JSONObject data)
        {
            _groupIds = null;

            var options = group.options;
            options.Clear();
            var answer = false;

            AddNoSchoolcodeSelectedOption();
            if (data != null && data.ContainsKey("array"))
            {
                var objArray = data.GetArray("array");

                _groupIds = new int[objArray.Length];

                for (var i = 0; i < objArray.Length; i++)
                {
                    var obj = objArray[i].Obj;

                    _groupIds[i] = (int) obj["id"].Number;
                    options.Add(new Dropdown.OptionData(obj["name"].Str));
                }

                answer = true;
            }

            // An open dropdown does not redraw its list on its own, so it is closed and reopened
            // when it has focus.
            if (EventSystem.current.currentSelectedGameObject == group.gameObject)
                StartCoroutine(DoRefreshDropdownList());

            return answer;
        }

        /// <summary>
        /// Hides the list and waits briefly before showing it again with the new options.
        /// </summary>
        private IEnumerator DoRefreshDropdownList()
        {
            group.Hide();
            yield return new WaitForSeconds(0.151f);
            group.Show();
        }

        /// <summary>
        /// On success, records the child id and then runs the name step, the avatar step and the
        /// local save in that order, each waiting for the one before. A wrong password keeps
        /// _loginAttempt so a retry can fill in the form.
        /// </summary>
        private void OnCredentailsChecked(ProfileRequestData data)
        {
            _busy = false;

            if (data.Error == ProfileErrors.None)
            {
                _loginAttempt.ChildId = (int)data.JSON["id"].Number;
                UpdateNameIfNeeded(data.JSON, () =>
                {
                    ChooseAvatarIfNeeded(data.JSON, () =>
                    {
                        CreateProfileLocal();
                    });
                });
            }
            else if (data.Error == ProfileErrors.InvalidPassword)
            {
                WrongLogin();
            }
            else if (data.Error == ProfileErrors.UnknownUser)
            {
                UnknownUser();
            }
            else
            {
                messagePopup.ShowMessage(null, TextLocalization.Get("login_whoops"), TextLocalization.Get("login_somethingwrongText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Uses the server's avatar name when there is one; otherwise it waits for the choose-name
        /// popup before going on.
        /// </summary>
        private void UpdateNameIfNeeded(JSONObject profileData, Action callback)
        {
            var ingameName = profileData["avatarname"].Str;
            if (!string.IsNullOrEmpty(ingameName))
            {
                _loginAttempt.Name = ingameName;
                callback();
            }
            else
            {
                chooseNamePopup.Show(chosenName =>
                {
                    _loginAttempt.Name = chosenName;
                    callback();
                });
            }
        }

        private void ChooseAvatarIfNeeded(JSONObject profileData, Action callback)
        {
            // An empty "sex" field means no avatar yet; the choice is sent to the server, and the
            // chain goes on after the reply whatever it says.
            if (!string.IsNullOrEmpty(profileData["sex"].Str))
            {
                callback();
            }
            else
            {
                chooseAvatarPopup.Show(isMale =>
                {
                    var data = new JSONObject();
                    data.Add("gender", isMale ? "male" : "female");
                    ProfileMan.Instance.PutData("child/avatar", data.ToString(), avatarPutResult =>
                    {
                        callback();
                    });
                });
            }
        }

        /// <summary>
        /// SaveProfiles returns true when an entry with the same school code, group and class
        /// number already exists. In that case only its data is updated and the selected frame is
        /// highlighted again. Otherwise the new entry was just inserted and saved, and a frame is
        /// built for it.
        /// </summary>
        private void CreateProfileLocal()
        {
            HideLoginForm();

            //existing profile
            if (SaveProfiles())
            {
                if (CurrentFrame != null)
                    OnFrameClicked(CurrentFrame);
                return;
            }

            //new profile
            CreateProfileGO(_loginAttempt.Obj, () =>
            {
                // The newest frame is the last in the list, but it shows first on screen, hence
                // the scroll back to 0.
                CurrentFrame = frames[frames.Count - 1];
                scrollRect.horizontalNormalizedPosition = 0;
                OnFrameClicked(CurrentFrame);
            });
        }

        /// <summary>
        /// Success updates the saved entry with the server's username, shows the Intro scene and
        /// closes this panel by its GameObject name. On an unknown user, _loginAttempt is cleared
        /// after the popup opens, so choosing No later opens an empty form.
        /// </summary>
        private void OnLoginResult(ProfileRequestData data)
        {
            _busy = false;

            switch (data.Error)
            {
                case ProfileErrors.None:
                    _loginAttempt.Name = ProfileMan.Instance.Profile.Username;
                    SaveProfiles();
                    intro.scene.SetActive(true);
                    UIController.Instance.DestroyPanel(name);
                    break;

                case ProfileErrors.InvalidPassword:
                    WrongLogin();
                    break;

                case ProfileErrors.UnknownUser:
                    UnknownUser();
                    _loginAttempt = null;
                    break;

                default:
                    messagePopup.ShowMessage(result =>
                    {
                        switch (result)
                        {
                            case LoginPopupMessage.LoginPopupResult.No:
                                break;
                            
                            case LoginPopupMessage.LoginPopupResult.Exit:
                                break;
                        }
                    }, TextLocalization.Get("login_whoops"), TextLocalization.Get("login_somethingwrongText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
                    _loginAttempt = null;
                    break;
            }
        }

        /// <summary>
        /// Identifies a profile by school code, group id and class number, and updates name and
        /// password on each match. If nothing matches, the attempt is added at the front. With no
        /// attempt, the current list is just written as it is, which deletion and password removal
        /// rely on. Returns whether an existing entry was updated.
        /// </summary>
        private bool SaveProfiles()
        {
            // existing profile
            var update = false;
            if (_loginAttempt != null)
            {
                //update
                for (var i = 0; i < _savedProfiles.Length; i++)
                {
                    var x = _savedProfiles[i].Obj;
                    var equal = (int) x.GetNumber(LoginProfileData.SchoolCodeKey) == _loginAttempt.SchoolCode && (int) x.GetNumber(LoginProfileData.GroupIdKey) == _loginAttempt.GroupId && (int) x.GetNumber(LoginProfileData.ClassNumberKey) == _loginAttempt.ClassNumber;
                    if (!equal) continue;
                    x.Add(LoginProfileData.NameKey, _loginAttempt.Name);

                    update = true;

                    ChangeProfileValueIfDifferent(_savedProfiles[i].Obj, LoginProfileData.PasswordKey, _loginAttempt.Password);
                    ChangeProfileValueIfDifferent(_savedProfiles[i].Obj, LoginProfileData.NameKey, _loginAttempt.Name);
                }

                //set
                if (!update)
                {
                    _savedProfiles.Insert(0, _loginAttempt.Obj);
                }
            }

            //save
            PlayerPrefs.SetString(prefsKey, _savedProfiles.ToString());

            return update;
        }

        /// <summary>
        /// Writes the value only when it differs from the stored one; true means it changed.
        /// </summary>
        private bool ChangeProfileValueIfDifferent(JSONObject profile, string key, JSONValue value)
        {
            var previousValue = profile.GetValue(key);
            if (previousValue != value)
            {
                profile.Add(key, value);
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Tab moves focus to the selectable on the right and sends input fields a pointer click so
        /// they start editing. Enter on the password field submits only when school code, class
        /// number and password are filled in. OnPasswordSubmitted can also fire on the same Enter;
        /// once the first call has started a request, _busy makes the second return early.
        /// </summary>
        public void Update()
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                //change settings
                var nextSelectable = _system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnRight();
                if (nextSelectable != null)
                {
                    var inputField = nextSelectable.GetComponent<InputField>();
                    if (inputField != null)
                    {
                        inputField.OnPointerClick(new PointerEventData(_system));
                    }


                    _system.SetSelectedGameObject(nextSelectable.gameObject, new BaseEventData(_system));
                }
            }
            else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                //login
                if (_system.currentSelectedGameObject == password.gameObject && !string.IsNullOrEmpty(schoolCode.text) && !string.IsNullOrEmpty(classNumber.text) && !string.IsNullOrEmpty(password.text))
                {
                    OnLoginConfirmClick();
                }
            }
        }

        private void WrongLogin()
        {
            messagePopup.ShowMessage(OnWrongLoginAnswer, TextLocalization.Get("login_forgotpasswordTitle"), TextLocalization.Get("login_forgotpasswordText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
        }

        private void UnknownUser()
        {
            messagePopup.ShowMessage(OnWrongLoginAnswer, TextLocalization.Get("login_unknownUserTitle"), TextLocalization.Get("login_unknownUserText"), TextLocalization.Get(logonTextId), string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// No reopens the form with whatever _loginAttempt still holds. Exit opens the registration
        /// page under the data URL.
        /// </summary>
        public void OnWrongLoginAnswer(LoginPopupMessage.LoginPopupResult result)
        {
            switch (result)
            {
                case LoginPopupMessage.LoginPopupResult.No:
                    RetryPassword(_loginAttempt);
                    break;

                case LoginPopupMessage.LoginPopupResult.Exit:
                    Application.OpenURL(PathInfo.DataURL + "authenticate/register");
                    break;
            }
        }

        #region options

        public void OnFrameClicked(LoginFrameBehaviour clickedFrame)
        {
            DeselectPreviousFrame();
            clickedFrame.Highlight(true);
        }

        /// <summary>
        /// Asks for confirmation first. On Yes, the first saved entry with the frame's child id is
        /// removed and persisted. The frame is deactivated at once because Destroy only takes
        /// effect at the end of the frame.
        /// </summary>
        public void DeleteProfile(LoginFrameBehaviour loginFrame)
        {
            messagePopup.ShowMessage(result =>
            {
                switch (result)
                {
                    case LoginPopupMessage.LoginPopupResult.Yes:
                        _loginAttempt = null;
                        for (var i = 0; i < _savedProfiles.Length; i++)
                        {
                            var profile = _savedProfiles[i].Obj;
                            if (profile.GetNumber("childid") != loginFrame.LoginProfile.ChildId) continue;
                            _savedProfiles.Remove(i);
                            break;
                        }

                        SaveProfiles();


                        loginFrame.gameObject.SetActive(false);
                        frames.Remove(loginFrame);
                        CheckScrollButtons();

                        Destroy(loginFrame.gameObject);

                        break;

                    case LoginPopupMessage.LoginPopupResult.No:
                        break;
                }
            }, TextLocalization.Get("login_removeProfileTitle"), string.Format(TextLocalization.Get("login_removeProfileText"), loginFrame.LoginProfile.Name), TextLocalization.Get("login_no"), TextLocalization.Get("login_yes"), string.Empty, string.Empty);
        }

        /// <summary>
        /// Blanks the stored password of the matching entry so the next PerformLogin for it opens
        /// the form. _loginAttempt is cleared first so SaveProfiles writes the list without adding
        /// anything.
        /// </summary>
        public void RemovePassword(LoginFrameBehaviour loginFrame)
        {
            _loginAttempt = null;

            for (var i = 0; i < _savedProfiles.Length; i++)
            {
                var profile = _savedProfiles[i].Obj;
                if (profile.GetNumber("childid") != loginFrame.LoginProfile.ChildId) continue;
                profile.Add("password", string.Empty);

                SaveProfiles();
                DeselectPreviousFrame();
                break;
            }
        }
        
        public override void OnExitClicked()
        {
            gameObject.SetActive(false);
            Application.Quit();
        }

        #endregion
        
        #region APIChanging

        public void OnActivateTestApiClicked()
        {
            ChangeAPILocation(ApiLocation.PublicTest);
        }
        
        public void OnDisableTestApiClicked()
        {
            ChangeAPILocation(ApiLocation.Live);
        }

        /// <summary>
        /// Not allowed once a profile is logged in. The new location is applied and then checked:
        /// if its data URL differs from the old one, both the location and the protocol are put
        /// back. Otherwise the frames are rebuilt from that location's saved profiles and listeners
        /// are told.
        /// </summary>
        public void ChangeAPILocation(ApiLocation newLocation)
        {
            if (ProfileMan.HasProfile)
            {
                Debug.LogError("Cannot change api location when allready logged in");
                return;
            }

            var previousLocation = PathInfo.Location;
            var previousDataUrl = PathInfo.DataURL;

            PathInfo.Location = newLocation;

            ProfileMan.Instance.SetCommunicationProtocol(new UnityWebAPIComm(PathInfo.ApiURL));

            //data url must remain the same, otherwise bundles from different locations will be loaded, which may be incompatible 

            if (previousDataUrl != PathInfo.DataURL)
            {
                Debug.LogErrorFormat("Changing Api Location from {0} to {1} is not supported.\nWhen changing API location, the data url must remain the same or bundles from different locations will be loaded, which may be incompatible.\nReverting location change...", previousLocation, newLocation);
                PathInfo.Location = previousLocation;
                ProfileMan.Instance.SetCommunicationProtocol(new UnityWebAPIComm(PathInfo.ApiURL));
            }
            else
            {
                ClearLoginFrames();
                SetupProfiles();
                Messenger.Broadcast(UserChangedAPIMessage);
            }
        }

        /// <summary>
        /// Only destroys the frame objects; SetupProfiles clears the list that points to them.
        /// </summary>
        private void ClearLoginFrames()
        {
            foreach (Transform t in frameContainer.transform)
                Destroy(t.gameObject);
        }

        #endregion
    }
}
