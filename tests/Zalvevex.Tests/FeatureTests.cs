/*
 * End-to-end feature tests that boot the game through the Play helpers and drive it as a player
 * would, with clicks, frames, back presses and console commands, then check the screen text, the
 * shared Contexts, stored values and captured logs. Where a test checks that something persists,
 * it quits and boots again on the same data folder. Bound and Installer reach services and
 * installer assets through the scene's SceneContext, so they must be called after a boot and read
 * that boot's objects. Log captures what the game writes to Console.Error. Static state such as
 * NativeDialog.open, AndroidNotifications.scheduled and CommandHandlers.registered is read
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using Area730.Notifications;
using GooglePlayGames;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using Xunit;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Conditions;
using Zalvevex.Host;
using Zalvevex.Notifications;
using Zalvevex.RateUs;
using Zalvevex.Tutorial;
using Zenject;

namespace Zalvevex.Tests
{
    /// <summary>Tutorial, rate-us, notifications, game version, analytics, console and back key.</summary>
    public class FeatureTests
    {
        /// <summary>The services the game bound, for the links that no code of the game reaches.</summary>
        class Services
        {
            /// <summary>
            /// Each field is filled by the container's Inject on the fields marked with the
            /// attribute; none is set otherwise.
            /// </summary>
            [Inject] public IStorageService storage;
            [Inject] public TutorialService tutorial;
            [Inject] public IRateUsPopup rateUs;
            [Inject] public NotificationService notifications;
            [Inject] public ModalService modals;
        }

        /// <summary>
        /// Builds a new Services on every call, so calling it again after a reboot returns the new
        /// boot's services rather than the old ones.
        /// </summary>
        static Services Bound()
        {
            var services = new Services();
            UnityEngine.Object.FindObjectOfType<SceneContext>().Container.Inject(services);
            return services;
        }

        /// <summary>
        /// Takes the first installer of type T from the scene context's list; First throws if the
        /// scene has none.
        /// </summary>
        internal static T Installer<T>() where T : ScriptableObjectInstaller =>
            UnityEngine.Object.FindObjectOfType<SceneContext>().scriptableObjectInstallers.OfType<T>().First();

        /// <summary>Ends the round the way a player quits it: pause, then QUIT.</summary>
        internal static void EndRound(GameHost game)
        {
            game.Click("Pause");
            game.Click("QUIT");
            game.Wait(1f);
        }

        /// <summary>
        /// Swaps Console.Error for a StringWriter while play runs and restores the previous writer
        /// in finally, even if play throws. Nested calls therefore split the output: the inner call
        /// gets only what its own action wrote.
        /// </summary>
        internal static string Log(Action play)
        {
            var log = new StringWriter();
            var error = Console.Error;
            Console.SetError(log);
            try { play(); }
            finally { Console.SetError(error); }
            return log.ToString();
        }

        [Fact]
        public void TheTutorialTriggerAndConditionsFollowTheRoundAndAFinishedStepStaysFinished()
        {
            // One data folder is reused across both boots so that the second boot reads what the
            // first stored.
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);
            var conditions = Installer<ConditionsInstaller>().conditions;
            var inRound = conditions.OfType<GameStateCondition>().Single();
            var firstStepDone = conditions.OfType<PreviousStepCondition>().Single();
            var started = 0;
            // Counts trigger firings; exactly one round is played, so exactly one firing is
            // expected.
            Installer<TriggerInstaller>().triggers.OfType<GameStateTrigger>().Single().Subscribe(() => started++);
            Assert.False(inRound.IsFulfilled());
            Assert.False(firstStepDone.IsFulfilled());

            Play.Round(game);
            Assert.Equal(1, started);
            Assert.True(inRound.IsFulfilled());

            // Marks milestone 0 finished, then runs the game half a second before quitting; the
            // reboot expects milestone 0 back and milestone 1 still open.
            Play.Contexts.meta.ReplaceTutorialMilestone(0, "first hop", true);
            game.Wait(0.5f);
            game.Quit();

            Play.Boot(data);
            Assert.True(Bound().tutorial.IsMilestoneFinished(0));
            Assert.False(Bound().tutorial.IsMilestoneFinished(1));
            Assert.True(Installer<ConditionsInstaller>().conditions.OfType<PreviousStepCondition>().Single().IsFulfilled());
        }

        /// <summary>
        /// Rate and No thanks should both leave hasRatedUs true after a reboot, while Later should
        /// leave it false.
        /// </summary>
        [Theory]
        [InlineData("Rate", true)]
        [InlineData("No thanks", true)]
        [InlineData("Later", false)]
        public void TheRateUsAnswerIsKeptOnlyForRateAndNever(string answer, bool kept)
        {
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);
            Assert.False(Play.Contexts.meta.hasRatedUs.value);
            var completed = false;
            // The callback must stay unfired until an answer is clicked, and the dialog must be
            // gone afterwards.
            Bound().rateUs.Show(() => completed = true);
            game.Wait(0.5f);

            Assert.Contains("[NativeRateUS] Rate us <Rate> <Later> <No thanks>", game.Screen());
            Assert.False(completed);
            Assert.True(game.Click(answer));
            Assert.True(completed);
            Assert.Empty(NativeDialog.open);
            game.Quit();

            Play.Boot(data);
            Assert.Equal(kept, Play.Contexts.meta.hasRatedUs.value);
        }

        /// <summary>A round from the menu, that many hops after the game's own, ended by QUIT.</summary>
        static void PlayRound(GameHost game, int hops)
        {
            // Play.Round returns the same game, so the hops are played inside the round that was
            // just started.
            Ahead.Hop(Play.Round(game), hops);
            EndRound(game);
        }

        [Fact]
        public void TheRateUsPopUpIsAskedAtTheEndOfARoundThatMeetsTheThresholdsAndItsDateIsKept()
        {
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);
            // A round with no extra hops brings no popup; the later round with 4 hops does.
            PlayRound(game, 0);
            Assert.Empty(NativeDialog.open);
            game.Click("Restart");

            PlayRound(game, 4);
            Assert.Contains("[NativeRateUS] Rate us", game.Screen());
            var shown = Play.Contexts.meta.lastRateUsShownDate.value;
            // The stored shown date must lie within a minute of now, and the reboot must return
            // exactly that value.
            Assert.True(DateTime.Now - shown < TimeSpan.FromMinutes(1));
            Assert.Contains("OpenURL market://details?id=com.zalvevex.game", Log(() => game.Click("Rate")));
            Assert.True(Play.Contexts.meta.hasRatedUs.value);
            game.Quit();

            Play.Boot(data);
            Assert.Equal(shown, Play.Contexts.meta.lastRateUsShownDate.value);
        }

        [Fact]
        public void TheRateUsPopUpIsNotAskedWhenRatedOrWithinTheDelay()
        {
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);
            // Rating once on this folder should suppress the popup in a round on a fresh boot of
            // the same folder, even one with 4 hops. That boot is not assigned to game.
            Bound().rateUs.Show(() => { });
            game.Click("Rate");
            game.Quit();
            PlayRound(Play.Boot(data), 4);
            Assert.Empty(NativeDialog.open);

            // A new install asks once; after Later, the next qualifying round in the same session
            // must not ask again.
            game = Play.Boot();
            PlayRound(game, 4);
            Assert.True(game.Click("Later"));
            game.Click("Restart");
            PlayRound(game, 4);
            Assert.Empty(NativeDialog.open);
        }

        [Fact]
        public void TheNotificationQuestionRegistersAndNotificationsAreSentOnPauseOnlyWhileTheToggleIsOn()
        {
            var game = Play.Boot();
            var notifications = Bound().notifications;
            Assert.Contains("NotificationsState=On", game.Screen());

            notifications.AskForNotifications();
            game.Frame();
            Assert.True(notifications.IsAsked);
            Assert.True(Play.Contexts.meta.isNotificationRegister);

            // Schedules for noon the next day. Pausing should register it under id 1, and resuming
            // should remove it.
            notifications.ScheduleNotification(DateTime.Now.AddDays(1).Date.AddHours(12), "ComeBack");
            game.Frame(new FrameInput { applicationPause = true });
            Assert.True(AndroidNotifications.scheduled.ContainsKey(1));
            Assert.Equal("Come back every day for a bonus.", AndroidNotifications.scheduled[1].message);
            game.Frame(new FrameInput { applicationPause = false });
            Assert.False(AndroidNotifications.scheduled.ContainsKey(1));

            // Once the toggle is Off, a pause schedules nothing. The stored flag is read with a
            // default of true, so a missing key would fail the check.
            game.Click("Notifications");
            Assert.Contains("NotificationsState=Off", game.Screen());
            game.Frame(new FrameInput { applicationPause = true });
            Assert.False(AndroidNotifications.scheduled.ContainsKey(1));
            Assert.False(Bound().storage.GetBool("tbs.notifications.enabled", true));
        }

        [Fact]
        public void ANewerRequiredVersionOpensTheUpdateDialogWhoseButtonQuitsForTheStore()
        {
            // BootServing puts the JSON in the data folder's RemoteSettings.json. A required 1.0.1
            // opens the update dialog, while 1.0.0 opens no dialog.
            var game = Play.BootServing("{\"requiredVersionAndroid\": \"1.0.1\"}");
            Assert.Contains("[NativeMessage] Update available <Update>", game.Screen());
            Assert.Contains("OpenURL market://details?id=com.zalvevex.game", Log(() => game.Click("Update")));
            // A false return from the next frame is taken as the game having quit after Update.
            Assert.False(Application.RunFrame(GameHost.FrameTime, new FrameInput()));

            Play.BootServing("{\"requiredVersionAndroid\": \"1.0.0\"}");
            Assert.Empty(NativeDialog.open);
        }

        [Fact]
        public void ARunItsSkinAndItsAdsAreLogged()
        {
            string log = null;
            var boot = Log(() =>
            {
                var game = Play.Round(Play.Boot());
                log = Log(() => EndRound(game));
            });

            Assert.Contains("Analytics: skin_equipped skin_id=Cube", boot);
            Assert.Contains("Analytics: banner_ad_request", boot);
            Assert.Contains("Analytics: run_end success=False", log);
            Assert.Contains("level=1 score=1", log);
            Assert.Contains("Analytics: round_revive_count count=0", log);
        }

        [Fact]
        public void TheConsoleCommandsDoWhatTheySay()
        {
            var game = Play.Boot();
            // Exactly these four commands are expected; the keys are sorted so that registration
            // order does not matter.
            Assert.Equal(new[] { "ResetAchievements", "ResetGame", "SetColorSchema", "SetProgress" }, CommandHandlers.registered.Keys.OrderBy(k => k));

            Assert.Null(game.Console("SetProgress 5"));
            Assert.Equal(5, Play.Contexts.meta.level.value);

            game.Console("SetColorSchema 1");
            Assert.Same(UnityEngine.Object.FindObjectOfType<LevelsInstaller>().levelsConfig.colorSchemas[1],
                UnityEngine.Object.FindObjectOfType<LevelsInstaller>().levelsConfig.forcedColorSchema);
            // A negative index clears the forced schema, where index 1 set it to colorSchemas[1].
            game.Console("SetColorSchema -1");
            Assert.Null(UnityEngine.Object.FindObjectOfType<LevelsInstaller>().levelsConfig.forcedColorSchema);

            // The achievement is set to 100 first, so the reset must bring it back to 0.
            PlayGamesPlatform.Instance.achievements["ach_highscore_10"] = 100;
            game.Console("ResetAchievements");
            Assert.Equal(0, PlayGamesPlatform.Instance.achievements["ach_highscore_10"]);

            var storage = Bound().storage;
            // A stored top score of 42 must read 0 after ResetGame, and the game must no longer be
            // running.
            storage.SetInt("tbs.meta.topScore", 42);
            game.Console("ResetGame");
            Assert.Equal(0, storage.GetInt("tbs.meta.topScore", 0));
            Assert.False(game.Running);
        }

        [Fact]
        public void TheBackKeyAsksBeforeLeavingAndClosesTheOpenDialog()
        {
            var game = Play.Boot();

            // From the menu, the first back opens the exit question and the second closes it. A
            // back in Skins closes Skins without asking to exit.
            game.Back();
            Assert.Contains("Header=Exit", game.Screen());
            game.Back();
            Assert.DoesNotContain("Header=Exit", game.Screen());
            game.Click("Skins");
            game.Back();
            Assert.DoesNotContain("[Skins]", game.Screen());
            Assert.DoesNotContain("Header=Exit", game.Screen());

            Play.Round(game);
            game.Click("Pause");
            Assert.True(Play.Contexts.core.isRoundPaused);
            // Back while paused resumes after one frame: the round is no longer paused, timeScale
            // is 1 and the pause screen is gone.
            game.Back();
            game.Frame();
            Assert.False(Play.Contexts.core.isRoundPaused);
            Assert.Equal(1f, Time.timeScale);
            Assert.DoesNotContain("PAUSE", game.Screen());
        }

        [Fact]
        public void ClosingAllDialogsLeavesNoneOpen()
        {
            var game = Play.Boot();
            var modals = Bound().modals;

            // Two modals are stacked so that CloseAllModals has to close more than the top one.
            modals.ShowModal("First", "Content");
            modals.ShowModal("Second", "Content");
            modals.CloseAllModals();

            Assert.DoesNotContain("[ModalWindow", game.Screen());
        }

        [Fact]
        public void YesInTheExitQuestionQuits()
        {
            var game = Play.Boot();
            // Back opens the exit question and Yes answers it, so the game must stop running.
            game.Back();
            game.Click("Yes");

            Assert.False(game.Running);
        }
    }
}
