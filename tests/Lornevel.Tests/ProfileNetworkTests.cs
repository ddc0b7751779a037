/*
 * Exercises ProfileMan end to end over HTTP. Each test starts a StandInServer from a seed inside a
 * using block, so the server is stopped when the test ends. Connect then gives ProfileMan a fresh
 * UnityWebAPIComm, and the callback calls are made synchronous by Call, which pumps engine frames
 * until the reply arrives. Heard records Messenger broadcasts and test-made markers in a single
 * list, so the order of a broadcast against a callback can be asserted. Connect must come first in
 * every test: the update test shows that connecting alone already triggers a version check.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Nodes;
using Lornevel.Networking;
using Lornevel.UI;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// Login, the profile and the web API's error replies, through ProfileMan and UnityWebAPIComm as the
    /// game joins them, against the stand-in server (seed: school 1234, class 11; child 1 "lotte", password
    /// "appel", grade 1, 250 coins; child 2 "noah.janssens", password "peer", no avatar name yet).
    /// </summary>
    public class ProfileNetworkTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so TestEnvironment.Prepare runs again before
        /// each one.
        /// </summary>
        public ProfileNetworkTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void LoginLoadsTheProfileAndAnnouncesItBeforeTheLoginScreenHearsBack()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            using (var heard = new Heard())
            {
                // The listeners are added before Connect, so the exact-order assertion below also
                // shows that the default seed triggers no ForceUpdate.
                heard.Listen(Messages.ProfileLoaded);
                heard.Listen(Messages.ForceUpdate);
                Connect();

                // The callback adds "login result" to the same list as the broadcasts, so its
                // position after ProfileLoaded shows the broadcast was sent before the login
                // callback ran.
                ProfileRequestData result = Login(1, "appel", () => heard.Add("login result"));

                Assert.Equal(ProfileErrors.None, result.Error);
                Assert.Equal(new[] { Messages.ProfileLoaded, "login result" }, heard.Messages);
                Profile profile = ProfileMan.Instance.Profile;
                // 101 is the id the seed gives child 1; child 2 is 102.
                Assert.Equal(101, profile.Id);
                Assert.Equal("lotte", profile.Username);
                Assert.Equal(1, profile.Grade);
                Assert.Equal(250, profile.NbCoins);
            }
        }

        [Fact]
        public void WrongPasswordIsInvalidPasswordAndLoadsNoProfile()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            using (var heard = new Heard())
            {
                Connect();
                heard.Listen(Messages.ProfileLoaded);

                // "peer" is child 2's password, so class number 1 is logged in with a wrong
                // password.
                ProfileRequestData result = Login(1, "peer");

                Assert.Equal(ProfileErrors.InvalidPassword, result.Error);
                Assert.False(ProfileMan.HasProfile);
                Assert.Empty(heard.Messages);
            }
        }

        [Fact]
        public void LoggingInAgainElsewhereEndsThisSessionWithItsMessage()
        {
            using (var server = new StandInServer(StandInServer.DefaultSeed()))
            using (var heard = new Heard())
            {
                Connect();
                Login(1, "appel");
                // The profile's own follow-up call (its achievements) is answered first.
                Assert.True(EngineStandIn.RunUntil(() => ProfileMan.Instance.Profile.HasAchievementInfo, 600));
                // The same child logs in on another computer.
                using (var other = new HttpClient())
                {
                    // Uses the same fields the game sends for child 1, posted from a separate
                    // client to the server's /v2/login. This session's next call is then expected
                    // to be refused.
                    var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "schoolcode", "1234" }, { "groupid", "11" }, { "classnumber", "1" }, { "password", "appel" } });
                    Assert.True(other.PostAsync("http://127.0.0.1:" + server.Port + "/v2/login", form).Result.IsSuccessStatusCode);
                }
                // The listener is added only after the second login, so only what the following
                // call causes is recorded.
                heard.Listen(Messages.LoggedInElsewhere);

                // Any call that needs the session will do; child/quests is expected to come back
                // as LoggedInElsewhere, after the broadcast.
                ProfileRequestData result = Call(done => ProfileMan.Instance.GetData("child/quests", done), () => heard.Add("reply"));
                // The player confirms the message: GameController.ResetStory logs out (the next call's
                // reply comes after the logout's).
                ProfileMan.Instance.Logout();
                // The reply is ignored. Waiting for it only ensures the logout has been handled
                // before HasProfile is checked.
                Call(done => ProfileMan.Instance.GetUsername(101, done));

                Assert.Equal(ProfileErrors.LoggedInElsewhere, result.Error);
                Assert.Equal(new[] { Messages.LoggedInElsewhere, "reply" }, heard.Messages);
                Assert.False(ProfileMan.HasProfile);
            }
        }

        [Fact]
        public void GameOlderThanTheServerRequiresIsToldToUpdate()
        {
            JsonObject seed = StandInServer.DefaultSeed();
            // Raises the version the server demands for standalonewindows; the test relies on this
            // being above the game's own version.
            seed["gameversion"]["standalonewindows"] = "4.0.2610";
            using (new StandInServer(seed))
            using (var heard = new Heard())
            {
                heard.Listen(Messages.ForceUpdate);

                Connect();

                // Nothing but Connect has been called, so the request must come from connecting;
                // the wait gives up after 600 frames.
                Assert.True(EngineStandIn.RunUntil(() => heard.Messages.Count > 0, 600), "no update asked");
            }
        }

        [Fact]
        public void NewProfileCheckReadsTheAccountWithoutLoadingIt()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                Connect();
                // Class number 2 with "peer" is child 2, who has no avatar name yet in the seed.
                var attempt = new LoginProfileData(new JSONObject()) { SchoolCode = 1234, GroupId = 11, ClassNumber = 2, Password = "peer" };

                // CheckCredentials hands back the account's JSON, but unlike Login it leaves
                // ProfileMan without a profile, as asserted below.
                ProfileRequestData result = Call(done => ProfileMan.Instance.CheckCredentials(attempt.ToLoginData(), done));

                Assert.Equal(ProfileErrors.None, result.Error);
                Assert.Equal(102, (int)result.JSON["id"].Number);
                Assert.Equal(string.Empty, result.JSON["avatarname"].Str);
                Assert.Equal(string.Empty, result.JSON["sex"].Str);
                Assert.False(ProfileMan.HasProfile);
            }
        }

        [Fact]
        public void SavedProfileOfAChildTheServerNoLongerKnowsIsProfileNotFound()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                Connect();

                // No one is logged in: GetUsername works on an id alone. 999 is not in the seed.
                ProfileRequestData known = Call(done => ProfileMan.Instance.GetUsername(101, done));
                ProfileRequestData gone = Call(done => ProfileMan.Instance.GetUsername(999, done));

                Assert.Equal(ProfileErrors.None, known.Error);
                Assert.Equal("lotte", known.JSON.GetString("avatarname"));
                Assert.Equal(ProfileErrors.ProfileNotFound, gone.Error);
            }
        }

        [Fact]
        public void ChosenNameThatIsTakenOrNotValidIsRefusedAndAFreeOneIsKept()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                Connect();
                Login(2, "peer");

                // "lotte" is child 1's name, so it is refused as not unique.
                ProfileRequestData taken = Call(done => ProfileMan.Instance.ChangeName("lotte", done));
                // The space and "!" make the server refuse the name as invalid rather than taken.
                ProfileRequestData invalid = Call(done => ProfileMan.Instance.ChangeName("no ah!", done));
                // Read after both refusals, to show that neither one changed the local profile.
                string nameAfterRefusals = ProfileMan.Instance.Profile.Username;
                ProfileRequestData free = Call(done => ProfileMan.Instance.ChangeName("noah", done));

                Assert.Equal(ProfileErrors.UsernameNotUnique, taken.Error);
                Assert.Equal(ProfileErrors.UsernameInvalid, invalid.Error);
                Assert.Equal("noah.janssens", nameAfterRefusals);
                Assert.Equal(ProfileErrors.None, free.Error);
                Assert.Equal("noah", ProfileMan.Instance.Profile.Username);
                // Reading the name back from the server shows the change was stored there, not
                // only in the local profile.
                Assert.Equal("noah", Call(done => ProfileMan.Instance.GetUsername(102, done)).JSON.GetString("avatarname"));
            }
        }

        [Fact]
        public void UnreachableServerFailsTheLoginAndIsAnnouncedAsConnectionLostOnceAndItsReturnAsReconnected()
        {
            using (var server = new StandInServer(StandInServer.DefaultSeed()))
            using (var heard = new Heard())
            {
                Connect();
                // Made while the server still runs and before the listeners are added, so the
                // recorded messages come only from the failures and the return after them.
                Call(done => ProfileMan.Instance.GetClasses(1234, done));
                // The typed listener appends the error argument, giving entries like
                // ConnectionLost followed by "UnknownError".
                heard.Listen<ProfileErrors>(Messages.ConnectionLost);
                heard.Listen(Messages.Reconnected);
                // The game's hosts still point at the stopped server's port.
                server.Stop();

                ProfileRequestData first = Login(1, "appel");
                // A second failing call. The assertion at the end shows ConnectionLost is still
                // heard only once.
                ProfileRequestData second = Call(done => ProfileMan.Instance.GetClasses(1234, done));
                ProfileRequestData back;
                // For back to succeed, this new server must answer on the address the game still
                // uses.
                using (new StandInServer(StandInServer.DefaultSeed()))
                {
                    back = Call(done => ProfileMan.Instance.GetClasses(1234, done));
                }

                Assert.Equal(ProfileErrors.UnknownError, first.Error);
                Assert.Equal(ProfileErrors.UnknownError, second.Error);
                Assert.Equal(ProfileErrors.None, back.Error);
                Assert.Equal(new[] { Messages.ConnectionLost + " UnknownError", Messages.Reconnected }, heard.Messages);
            }
        }

        [Fact]
        public void ACallWhoseCallbackFailsDoesNotStopTheCallsAfterIt()
        {
            using (new StandInServer(StandInServer.DefaultSeed()))
            {
                Connect();
                bool failed = false;
                // This call is not waited for, and its callback throws once the reply is handled.
                ProfileMan.Instance.GetClasses(1234, data =>
                {
                    failed = true;
                    throw new InvalidOperationException("the caller's handling of the reply fails");
                });

                // This reply can only arrive if the exception above did not stop later calls.
                // failed being true shows the throwing callback did run.
                ProfileRequestData next = Call(done => ProfileMan.Instance.GetUsername(101, done));

                Assert.True(failed);
                Assert.Equal("lotte", next.JSON.GetString("avatarname"));
            }
        }

        // The game's calls, as the login screen, the name popup and GameController make them.

        static void Connect()
        {
            // A new UnityWebAPIComm on each Connect, so no state from an earlier test's
            // communication carries over.
            MonoSingleton<ProfileMan>.Instance.SetCommunicationProtocol(new UnityWebAPIComm(PathInfo.ApiURL));
        }

        static ProfileRequestData Login(int classNumber, string password, Action onReply = null)
        {
            // School 1234 and group 11 are fixed by the seed, so the class number alone picks the
            // child.
            var attempt = new LoginProfileData(new JSONObject()) { SchoolCode = 1234, GroupId = 11, ClassNumber = classNumber, Password = password };
            return Call(done => ProfileMan.Instance.Login(attempt.ToLoginData(), done), onReply);
        }

        /// <summary>
        /// Runs frames until the callback given to <paramref name="call"/> has run, and returns what it got.
        /// </summary>
        static ProfileRequestData Call(Action<Action<ProfileRequestData>> call, Action onReply = null)
        {
            // null means "no reply yet", so a call whose callback passes null would be reported as
            // "no reply".
            ProfileRequestData result = null;
            call(data =>
            {
                result = data;
                // Runs after result is set, so a marker added here lands in the order the callback
                // actually ran.
                onReply?.Invoke();
            });
            // Fails the test after 600 frames without a reply.
            Assert.True(EngineStandIn.RunUntil(() => result != null, 600), "no reply");
            return result;
        }

        /// <summary>
        /// The Messenger messages heard (and other events added), in order; stops listening when disposed.
        /// </summary>
        sealed class Heard : IDisposable
        {
            /// <summary>
            /// One removal action per Listen call, so Dispose detaches every listener this object
            /// added.
            /// </summary>
            readonly List<Action> stop = new List<Action>();

            public List<string> Messages { get; } = new List<string>();

            public void Add(string what)
            {
                Messages.Add(what);
            }

            public void Listen(string message)
            {
                // The delegate is kept in a variable so that RemoveListener gets the same instance
                // that AddListener got.
                Callback listener = () => Add(message);
                Messenger.AddListener(message, listener);
                stop.Add(() => Messenger.RemoveListener(message, listener));
            }

            public void Listen<T>(string message)
            {
                // The argument is appended with its ToString; for an enum that is the member's
                // name.
                Callback<T> listener = arg => Add(message + " " + arg);
                Messenger.AddListener(message, listener);
                stop.Add(() => Messenger.RemoveListener(message, listener));
            }

            public void Dispose()
            {
                // Only detaches listeners. Messages keeps what was heard, so it can still be
                // asserted afterwards.
                stop.ForEach(s => s());
            }
        }
    }
}
