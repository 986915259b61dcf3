/*
 * Builds the boot and core scenes in code when they load; GameHost registers BuildBoot and
 * BuildCore under the two names declared here. BuildBoot makes a loading bar and a BootStrapper
 * aimed at the core scene. BuildCore makes the SceneContext, gives it every
 * ScriptableObjectInstaller from GameAssets and the MonoInstallers it adds to that same object,
 * then makes the standing objects, the player, the UI and the modal prefab. The static helpers
 * make RectTransform objects with components added in the given order, and reflection sets a
 * component's fields where it keeps them private. GameAssets is shared across builds, so Prefab
 * and modalConfig reach back into it.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Zalvevex.Actor;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.GameInput;
using Zalvevex.Revive;
using Zalvevex.Round;
using Zalvevex.UI.OverlayMessage;
using Zenject;

namespace Zalvevex.Host
{
    /// <summary>
    /// The scenes that the game's code loads, built in code with only the objects that the code
    /// looks up, binds or needs: "MainScene" boots and loads "CoreScene", which holds the one
    /// SceneContext with every installer, the game root, the player, the camera target and the UI.
    /// </summary>
    public class GameScenes
    {
        /// <summary>
        /// Boot is the first scene GameHost loads. Core is the scene the BootStrapper is told to
        /// load next.
        /// </summary>
        public const string Boot = "MainScene";
        public const string Core = "CoreScene";

        /// <summary>
        /// The assets made once a process; their installers, configs and prefab root are read here.
        /// </summary>
        readonly GameAssets _assets;

        public GameScenes(GameAssets assets)
        {
            _assets = assets;
        }

        public void BuildBoot(UnityEngine.SceneManagement.Scene scene)
        {
            // A loading screen: a CanvasGroup holding a bar Image that BootLoadingBehaviour fills.
            var boot = new GameObject("Boot");
            var loading = UI("Loading", boot.transform, typeof(CanvasGroup));
            var bar = UI("LoadingBar", loading.transform, typeof(Image)).GetComponent<Image>();
            var loader = boot.AddComponent<BootLoadingBehaviour>();
            loader.fill = bar;
            var bootStrapper = boot.AddComponent<BootStrapper>();
            // The bootstrapper loads the core scene by this name, with no additional scenes.
            bootStrapper.coreScene = Core;
            bootStrapper.additionalScenes = new string[0];
        }

        public void BuildCore(UnityEngine.SceneManagement.Scene scene)
        {
            // One SceneContext receives the asset installers in the order GameAssets added them.
            // Its own GameObject then also holds every MonoInstaller.
            var context = new GameObject("SceneContext").AddComponent<SceneContext>();
            context.scriptableObjectInstallers.AddRange(_assets.installers);
            var installers = context.gameObject;

            var materials = new GameObject("MaterialsSet").AddComponent<MaterialsSet>();
            // GetFields returns only public fields. Each field of type Material gets its own
            // Standard material, and fields of other types stay unset.
            foreach (var field in typeof(MaterialsSet).GetFields())
            {
                if (field.FieldType == typeof(Material)) field.SetValue(materials, new Material(Shader.Find("Standard")));
            }
            var levels = installers.AddComponent<LevelsInstaller>();
            levels.levelsConfig = _assets.levelsConfig;
            levels.materials = materials;

            var cameras = installers.AddComponent<CameraInstaller>();
            // Tagged MainCamera so that Camera.main returns it. The three virtual cameras are bare
            // objects.
            var main = new GameObject("Main Camera") { tag = "MainCamera" };
            cameras.mainCamera = main.AddComponent<Camera>();
            cameras.gameplayCamera = new GameObject("GameplayCamera").AddComponent<CinemachineVirtualCamera>();
            cameras.skinsCamera = new GameObject("SkinsCamera").AddComponent<CinemachineVirtualCamera>();
            cameras.optionsCamera = new GameObject("OptionsCamera").AddComponent<CinemachineVirtualCamera>();

            var audio = new GameObject("Audio");
            // Six AudioSources sit under one Audio object. Only the in-game music, menu music and
            // clock sources get a blank clip; the others start empty.
            var sounds = installers.AddComponent<SoundsMonoInstaller>();
            sounds.ui = audio.AddComponent<UISound>();
            sounds.masterMixer = new AudioMixer();
            sounds.ingameMusicAudioSource = Source(audio, "IngameMusic");
            sounds.menuMusicAudioSource = Source(audio, "MenuMusic");
            sounds.sfxAudioSource = Source(audio, "Sfx");
            sounds.biomeAmbientAudioSource = Source(audio, "BiomeAmbient");
            sounds.clockAudioSource = Source(audio, "Clock");
            foreach (var music in new[] { sounds.ingameMusicAudioSource, sounds.menuMusicAudioSource, sounds.clockAudioSource }) music.clip = new AudioClip();
            sounds.fireLoopAudioSource = Source(audio, "FireLoop");
            sounds.currencySpentSound = new AudioClip();
            sounds.reviveEndSound = new AudioClip();

            // The pool root and the update manager are separate objects that the installers point
            // at.
            installers.AddComponent<ObjectPoolInstaller>().objectPoolRoot = new GameObject("Pool").transform;
            installers.AddComponent<UpdateManagerInstaller>().updateManager = new GameObject("UpdateManager").AddComponent<UpdateManager>();
            var grayscale = installers.AddComponent<UIGrayScaleMaterialInstaller>();
            grayscale.grayscale = new Material(Shader.Find("UI/Grayscale"));
            grayscale.color = Color.gray;
            // The pirate checker service sits on the installers' own object.
            installers.AddComponent<PirateCheckerInstaller>().pirateChecker = installers.AddComponent<PirateCheckerService>();
            installers.AddComponent<Zalvevex.UI.ModelRenderTextureMakerInstaller>().modelRenderTextureMaker = new GameObject("ModelRenderTextureMaker").AddComponent<Zalvevex.UI.ModelRenderTextureMaker>();
            // The overlay that warns of a failed ad: pooled messages that slide up, fade in and out.
            var overlay = UI("OverlayMessage", null, typeof(OverlayMessageManager), typeof(Zalvevex.Ui.AdsOverlayMessage)).GetComponent<OverlayMessageManager>();
            // The message template is a prefab under the inactive GameAssets root. It moves 100
            // units, the move and each fade take 0.5 s, and the fade out waits 2 s.
            var message = _assets.Prefab("Message", typeof(RectTransform)).AddComponent<OverlayMessageInstance>();
            message.label = Label("Message", message.transform);
            message.moveOffset = 100;
            message.moveDuration = message.fadeInDuration = message.fadeOutDuration = 0.5f;
            message.fadeOutDelay = 2;
            overlay.messageInstance = message.gameObject;
            installers.AddComponent<OverlayMessageInstaller>().overlayMessageManager = overlay;
            // This must follow every installer component. GetComponents reads the MonoInstallers
            // present at this moment, so one added to this object later would not be installed.
            context.monoInstallers.AddRange(installers.GetComponents<MonoInstaller>());

            // Standing objects that need no fields: the game controller, the ad provider, the
            // curved-world controller and the console commands.
            new GameObject("GameController").AddComponent<GameController>();
            new GameObject("Ads").AddComponent<AppodealProvider>();
            new GameObject("CurvedWorld").AddComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>();
            new GameObject("ConsoleCommands").AddComponent<ConsoleCommands>();

            // Tagged Player. The skin behaviour is given an empty Skin child as the parent for the
            // skin.
            var player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<ActorBehaviour>();
            // Half a tile wide, so a turning cube does not reach into the next tiles.
            player.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1, 0.5f);
            var skinParent = new GameObject("Skin").transform;
            skinParent.SetParent(player.transform, false);
            player.AddComponent<SkinBehaviour>().skinParent = skinParent;
            // A separate actor tagged CameraTarget.
            new GameObject("CameraTarget") { tag = "CameraTarget" }.AddComponent<ActorBehaviour>();

            // The UI and the modal prefab come last, after the context has been filled.
            BuildUI();
            BuildModalWindow();
        }

        static AudioSource Source(GameObject parent, string name)
        {
            // A named child of parent holding one AudioSource.
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<AudioSource>();
        }

        static GameObject UI(string name, Transform parent, params Type[] components)
        {
            // A GameObject created with a RectTransform from the start; with a null parent it
            // stays at the scene root. Components are added in order, so a later one can rely on
            // the earlier ones existing.
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        /// <summary>A CustomToogle switch on a Button, with its tick and its two backgrounds.</summary>
        static void Switch<T>(string name, Transform parent) where T : CustomToogle
        {
            // The switch is a Button object, and the toggle of type T goes on it.
            var button = Button(name, parent);
            var toggle = button.AddComponent<T>();
            // Private CustomToogle fields, looked up by name: the tick, the on and off
            // backgrounds, and the tick positions 20 and -20, passed as floats to match their
            // field type.
            var fields = new Dictionary<string, object>
            {
                { "_tick", UI("Tick", button.transform).transform },
                { "_onBackground", UI("On", button.transform, typeof(Image)).GetComponent<Image>() },
                { "_offBackground", UI("Off", button.transform, typeof(Image)).GetComponent<Image>() },
                { "_onpos", 20f }, { "_offpos", -20f },
            };
            foreach (var field in fields)
            {
                // The lookup uses CustomToogle rather than T, because reflection on a subclass
                // does not return a base class's private fields. A missing name returns null, and
                // SetValue then throws.
                typeof(CustomToogle).GetField(field.Key, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(toggle, field.Value);
            }
            // A click calls ChangeState directly.
            button.GetComponent<Button>().onClick.AddListener(toggle.ChangeState);
        }

        static TextMeshProUGUI Label(string name, Transform parent, params Type[] components)
        {
            // A TextMeshProUGUI on a UI object, followed by the extra components. The text
            // component is returned, not the GameObject.
            var label = UI(name, parent, typeof(TextMeshProUGUI));
            foreach (var type in components)
            {
                label.AddComponent(type);
            }
            return label.GetComponent<TextMeshProUGUI>();
        }

        static GameObject Button(string name, Transform parent, params Type[] components)
        {
            // Image and Button are added first, then any extra components.
            var button = UI(name, parent, typeof(Image), typeof(Button));
            foreach (var type in components)
            {
                button.AddComponent(type);
            }
            return button;
        }

        static Transform StateWindow(string name, Transform parent, GameState state)
        {
            // CanvasGroup and Window are added before GameStateWindow, which is set to open on the
            // given state.
            var window = UI(name, parent, typeof(CanvasGroup), typeof(Window), typeof(GameStateWindow));
            window.GetComponent<GameStateWindow>().openOnState = state;
            return window.transform;
        }

        void BuildUI()
        {
            // The Canvas and EventSystem sit at the scene root. GameHost builds its pointer events
            // on EventSystem.current.
            var canvas = UI("Canvas", null, typeof(Canvas)).transform;
            UI("EventSystem", null, typeof(UnityEngine.EventSystems.EventSystem));

            var menu = StateWindow("Menu", canvas, GameState.PreGameplay);
            // Start sends the game to Gameplay. The Restart and Continue buttons below send it
            // back to PreGameplay.
            Button("Start", menu, typeof(GameStateButton)).GetComponent<GameStateButton>().destinationState = GameState.Gameplay;
            var tapToStart = Label("TapToStart", menu, typeof(StartGameLabel));
            tapToStart.text = "TAP TO START";
            var restartLabel = Label("RestartLabel", menu);
            restartLabel.text = "RESTART";
            // The start label is given the separate RESTART label.
            tapToStart.GetComponent<StartGameLabel>().restart = restartLabel;
            Label("BestScore", menu, typeof(BestScoreLabelBehaviour));
            Label("Version", menu, typeof(Zalvevex.GUI.VersionLabel));
            // The level block holds current and next level labels and a progress Image.
            var level = UI("Level", menu).AddComponent<LevelLabelBehaviour>();
            level.CurrentLabel = Label("CurrentLevel", level.transform);
            level.NextLabel = Label("NextLevel", level.transform);
            level.ProgressBar = UI("LevelProgress", level.transform, typeof(Image)).GetComponent<Image>();
            Button("Leaderboards", menu, typeof(Zalvevex.GameCenter.ShowLeaderboardsButtonBehaviour));
            Button("Achievements", menu, typeof(Zalvevex.GameCenter.ShowAchievementsButtonBehaviour));
            // Shop: the remove-ads button (gone once bought), the restore button (it hides itself)
            // and the starter offer's reminder with its countdown and popup.
            var noAds = Button("RemoveAds", menu, typeof(NonConsumableButton)).GetComponent<NonConsumableButton>();
            // The remove-ads button gets the shop item and its purchase trigger, both taken from
            // GameAssets.
            noAds.inApp = _assets.removeAds;
            noAds.trigger = _assets.removeAdsBought;
            Button("RestorePurchases", menu, typeof(RestorePurchasesBehaviour));
            Button("WatchAd", menu, typeof(AddAdCurrencyButtonView));
            // While open, the popup closes the menu and hides the top bar.
            var offerPopup = UI("StarterOfferPopup", canvas, typeof(CanvasGroup), typeof(Window), typeof(InitialOfferPopupBehaviour));
            // The popup's toClose is the menu's Window.
            offerPopup.GetComponent<InitialOfferPopupBehaviour>().toClose = menu.GetComponent<Window>();
            // The close button carries a CloseWindowButton for clicks and a HardwareButton for the
            // back key.
            var closeOffer = Button("CloseOffer", offerPopup.transform, typeof(CloseWindowButton), typeof(HardwareButton));
            closeOffer.GetComponent<CloseWindowButton>()._window = offerPopup.GetComponent<Window>();
            // An open window's back key goes before the menu's exit question.
            closeOffer.GetComponent<HardwareButton>().Priority = 1;
            // The popup's buy panel: the bundle's skin and the purchase; a paid one fires the offer's
            // trigger, which ends the offer and closes the popup.
            var offerPanel = UI("OfferPanel", offerPopup.transform).AddComponent<InitialOfferPanelBehaviour>();
            offerPanel.itemsBehaviour = UI("OfferItems", offerPanel.transform).AddComponent<InitialOfferItemsBehaviour>();
            offerPanel.itemsBehaviour.skinName = Label("OfferSkin", offerPanel.itemsBehaviour.transform);
            offerPanel.button = Button("BuyOffer", offerPanel.transform).GetComponent<Button>();
            offerPanel._windowToCloseOnPurchase = offerPopup.GetComponent<Window>();
            offerPanel.trigger = _assets.offerBought;
            // The reminder is itself a Button with a CanvasGroup, and its click is wired to
            // OnClick here by hand.
            var offer = Button("StarterOffer", menu, typeof(CanvasGroup), typeof(Zalvevex.InitialOffer.InitialOfferReminderBehaviour)).GetComponent<Zalvevex.InitialOffer.InitialOfferReminderBehaviour>();
            offer.button = offer.GetComponent<Button>();
            offer.button.onClick.AddListener(offer.OnClick);
            offer.popup = offerPopup.GetComponent<Window>();
            offer.progress = UI("OfferProgress", offer.transform, typeof(Image)).GetComponent<Image>();
            offer.counter = Label("OfferTime", offer.transform, typeof(Counter)).GetComponent<Counter>();
            // Unity's serializer leaves no string field null: the counter's unset prefix and suffix are empty.
            foreach (var key in new[] { "_prefix", "_suffix" })
                typeof(Counter).GetField(key, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(offer.counter, "");
            // BuildSkins is given the menu so it can place the Skins button there.
            BuildSkins(canvas, menu);
            // Options: the music and sfx switches (a click calls ChangeState, as a scene's Button
            // would), the labelled music and notification toggles, and the back key's exit question.
            Switch<MusicToggle>("Music", menu);
            Switch<SFXToggle>("Sfx", menu);
            // The labelled music switch is a separate Zalvevex.GUI.MusicToggle on a Unity Toggle,
            // apart from the MusicToggle switch above.
            var musicSwitch = UI("MusicSwitch", menu, typeof(Toggle)).AddComponent<Zalvevex.GUI.MusicToggle>();
            musicSwitch.label = Label("MusicState", musicSwitch.transform);
            var notifications = UI("Notifications", menu, typeof(Toggle)).AddComponent<Zalvevex.Notifications.NotificationToggle>();
            notifications.label = Label("NotificationsState", notifications.transform);
            // The menu's back key object has no visuals.
            UI("Back", menu, typeof(Zalvevex.UI.MainMenuHardwareButton));

            var gameplay = StateWindow("Gameplay", canvas, GameState.Gameplay);
            Label("Score", gameplay, typeof(ScoreLabelBehaviour));
            Label("KillScore", gameplay, typeof(KillScoreGainedAnimationBehaviour), typeof(KillScoreGainedBehaviour));
            var pauseButton = Button("Pause", gameplay, typeof(Zalvevex.UI.PauseButton));
            // Only the left tap is flagged; the right one keeps isLeftButton false. GameHost.Tap
            // picks between them by this flag.
            UI("TapLeft", gameplay, typeof(Image), typeof(TapButton)).GetComponent<TapButton>().isLeftButton = true;
            UI("TapRight", gameplay, typeof(Image), typeof(TapButton));
            // The effects: an icon an extra life, and the immortality and invincibility bars while
            // they last (placeholder labels for their art).
            var life = _assets.Prefab("LifeIcon", typeof(RectTransform)).AddComponent<Zalvevex.Effect.ExtraLifes.ExtraLifesPanelElement>();
            life._solidIcon = Label("Life", life.transform).gameObject;
            life._solidIcon.GetComponent<TextMeshProUGUI>().text = "LIFE";
            life._animationIcon = UI("LoseLife", life.transform, typeof(Image)).AddComponent<UISpriteAnimationControlled>();
            // The animation has no frames; the array is empty, not null.
            life._animationIcon.frames = new Sprite[0];
            UI("ExtraLifes", gameplay).AddComponent<Zalvevex.Effect.ExtraLifes.ExtraLifesPanelBehaviour>().LifesIconPrefab = life.gameObject;
            var immortality = Label("Immortality", gameplay).gameObject.AddComponent<Zalvevex.Effect.Immortality.ImmortalityIndicatorBehaviour>();
            immortality.GetComponent<TextMeshProUGUI>().text = "IMMORTAL";
            immortality._fillImage = UI("Fill", immortality.transform, typeof(Image)).GetComponent<Image>();
            var invincibility = Label("Invincibility", gameplay).gameObject.AddComponent<Zalvevex.Effect.Invincibility.InvincibilityIndicatorBehaviour>();
            invincibility.GetComponent<TextMeshProUGUI>().text = "INVINCIBLE";
            invincibility.fillImage = UI("Fill", invincibility.transform, typeof(Image)).GetComponent<Image>();
            // defaultView is a separate empty object on the gameplay window.
            invincibility.defaultView = UI("NoInvincibility", gameplay);

            var gameOver = StateWindow("GameOver", canvas, GameState.GameOver);
            Label("Score", gameOver, typeof(ScoreLabelBehaviour));
            Button("Restart", gameOver, typeof(GameStateButton)).GetComponent<GameStateButton>().destinationState = GameState.PreGameplay;
            Label("LevelProgress", gameOver, typeof(LevelFailedLabelBehaviour));

            var stageCompleted = StateWindow("StageCompleted", canvas, GameState.StageCompleted);
            // The StageCompleted window's label text is set here.
            Label("LevelFinished", stageCompleted, typeof(LevelFinishedLabelBehaviour)).text = "LEVEL COMPLETED";
            Button("Continue", stageCompleted, typeof(GameStateButton)).GetComponent<GameStateButton>().destinationState = GameState.PreGameplay;

            // The revive modal opens on ReviveState.ModalDisplayed rather than on a GameState, and
            // its countdown is an Image.
            var revive = UI("Revive", canvas, typeof(CanvasGroup), typeof(Window), typeof(ReviveStateWindow), typeof(ReviveModalView));
            revive.GetComponent<ReviveStateWindow>().openOnState = ReviveState.ModalDisplayed;
            revive.GetComponent<ReviveModalView>().countdown = UI("Countdown", revive.transform, typeof(Image)).GetComponent<Image>();
            Button("ReviveAd", revive.transform, typeof(ReviveAdRequestButton));
            Button("ReviveReject", revive.transform, typeof(ReviveRejectButton));
            Label("LevelProgress", revive.transform, typeof(LevelFailedLabelBehaviour));
            var resume = UI("ReviveResume", canvas, typeof(CanvasGroup), typeof(Window), typeof(ReviveStateWindow));
            // A second revive window, for WaitingForInput, holds only the continue button.
            resume.GetComponent<ReviveStateWindow>().openOnState = ReviveState.WaitingForInput;
            Button("ReviveContinue", resume.transform, typeof(ConsumeReviveButton));

            // The pause window, opened when the app loses focus or comes back during a round;
            // closing it runs the 3-2-1 countdown before the round goes on.
            var countdown = UI("UnpauseCountdown", canvas, typeof(CanvasGroup), typeof(Zalvevex.Round.UnpauseCountdownView)).GetComponent<Zalvevex.Round.UnpauseCountdownView>();
            countdown.label = Label("Count", countdown.transform);
            countdown.pauseButton = pauseButton;
            var pause = UI("PauseWindow", canvas, typeof(CanvasGroup), typeof(Window), typeof(Zalvevex.Round.PauseWindow));
            // The pause window starts hidden. GameHost treats a group at alpha 0 as not shown and
            // the buttons under it as unreachable.
            pause.GetComponent<CanvasGroup>().alpha = 0f;
            pause.GetComponent<Zalvevex.Round.PauseWindow>().pauseButton = pauseButton;
            pause.GetComponent<Zalvevex.Round.PauseWindow>().countdownView = countdown;
            Button("Resume", pause.transform, typeof(CloseWindowButton)).GetComponent<CloseWindowButton>()._window = pause.GetComponent<Window>();
            // The focus watcher sits on the Canvas and is given this pause window.
            canvas.gameObject.AddComponent<Zalvevex.Round.PauseOnLostFocusBehaviour>().pauseWindow = pause.GetComponent<Window>();

            // The top bar with the watched-ad count, shown and hidden by TopBarService; a Window, so
            // that the screen lists it while it shows.
            var topBar = UI("TopBar", canvas, typeof(CanvasGroup), typeof(Window), typeof(Zalvevex.TopBar.TopBar));
            // The top bar's only content is the watched-ad count label.
            Label("AdsWatched", topBar.transform, typeof(AdCurrencyLabelView));
            // ModalRoot holds the ModalWindowRoot component.
            UI("ModalRoot", canvas, typeof(ModalWindowRoot));
        }

        /// <summary>
        /// The skin carousel: one element a skin (name and a NEW badge while not seen), arrows, and
        /// the selected skin's name, equipped mark, Equip and Seen buttons; opened from the menu.
        /// </summary>
        static void BuildSkins(Transform canvas, Transform menu)
        {
            var window = UI("Skins", canvas, typeof(CanvasGroup), typeof(Window)).transform;
            var swiper = UI("Swiper", window, typeof(HorizontalSwiper)).GetComponent<HorizontalSwiper>();
            // Swiper spacing is (3, 0, 1) between elements.
            swiper.positionDifference = new Vector3(3, 0, 1);
            var element = UI("SkinElement", swiper.transform, typeof(Zalvevex.UI.Carousel.SkinCarouselElement));
            Label("Name", element.transform, typeof(SkinNameBehaviour));
            Label("New", element.transform, typeof(IsNotSeenBehaviour)).text = "NEW";
            // The skin's model: the player's colours once unlocked, the locked look before.
            new GameObject("Model", typeof(MeshRenderer)).transform.SetParent(element.transform, false);
            var unlocked = element.AddComponent<IsUnlockedBehaviour>();
            // SkinModelBehaviour reads the unlocked state from the IsUnlockedBehaviour on the same
            // element.
            element.AddComponent<SkinModelBehaviour>().unlockedBehaviour = unlocked;
            window.gameObject.AddComponent<SkinCarouselWindow>().swiper = swiper;

            var details = UI("Selected", window).AddComponent<SkinCarouselBehaviour>();
            // The details panel shares the swiper and the Skins window.
            details.swiper = swiper;
            details.window = window.GetComponent<Window>();
            Label("SkinName", details.transform, typeof(SkinNameBehaviour));
            var equipped = Label("Equipped", details.transform, typeof(IsEquippedBehaviour));
            equipped.text = "EQUIPPED";
            // The equipped mark has enable set to true.
            equipped.GetComponent<IsEquippedBehaviour>().enable = true;
            Button("Equip", details.transform, typeof(EquipSkinButtonBehaviour));
            Button("Seen", details.transform, typeof(SetAsSeenButtonBehaviour));
            // The selected skin's details: its unlock goal and how far it is, opened by Details.
            var info = UI("SkinDetails", details.transform, typeof(CanvasGroup), typeof(Window)).AddComponent<SkinDetailsWindowBehaviour>();
            // Starts at alpha 0, so it stays hidden until opened.
            info.GetComponent<CanvasGroup>().alpha = 0f;
            info._descriptionLabel = Label("Goal", info.transform);
            info._progressSlider = UI("GoalProgress", info.transform, typeof(Image)).GetComponent<Image>();
            var closeDetails = Button("CloseDetails", info.transform, typeof(CloseWindowButton), typeof(HardwareButton));
            closeDetails.GetComponent<CloseWindowButton>()._window = info.GetComponent<Window>();
            // The open details' back key goes before the Skins window's.
            closeDetails.GetComponent<HardwareButton>().Priority = 2;
            // Details shows only while the selected skin is locked.
            Button("Details", details.transform, typeof(OpenWindowButton), typeof(IsUnlockedUiBehaviour)).GetComponent<OpenWindowButton>()._window = info.GetComponent<Window>();
            UI("SkinsProgress", window, typeof(Image), typeof(SkinsProgressBehaviour));
            var next = Button("Next", window, typeof(Zalvevex.UI.Carousel.CarouselArrowBehaviour)).GetComponent<Zalvevex.UI.Carousel.CarouselArrowBehaviour>();
            next.swiper = swiper;
            // Next is given Direction.LEFT and Previous is given Direction.RIGHT.
            next.direction = Zalvevex.UI.Carousel.CarouselArrowBehaviour.Direction.LEFT;
            var previous = Button("Previous", window, typeof(Zalvevex.UI.Carousel.CarouselArrowBehaviour)).GetComponent<Zalvevex.UI.Carousel.CarouselArrowBehaviour>();
            previous.swiper = swiper;
            previous.direction = Zalvevex.UI.Carousel.CarouselArrowBehaviour.Direction.RIGHT;
            var back = Button("Back", window, typeof(CloseWindowButton), typeof(HardwareButton));
            back.GetComponent<CloseWindowButton>()._window = window.GetComponent<Window>();
            // The Skins window's own back button has priority 1, below the details' 2.
            back.GetComponent<HardwareButton>().Priority = 1;

            // The window wakes on its first opening, once the game has made the skin entities.
            window.gameObject.SetActive(false);
            // The menu's Skins button has its own listener that activates the window on every
            // click, which does nothing once the window is active. OpenWindowButton is then given
            // the same Window.
            var open = Button("Skins", menu);
            open.GetComponent<Button>().onClick.AddListener(() => window.gameObject.SetActive(true));
            open.AddComponent<OpenWindowButton>();
            open.GetComponent<OpenWindowButton>()._window = window.GetComponent<Window>();
            // A NEW badge on the Skins button.
            Label("NewSkin", open.transform, typeof(IsAnyNotSeenBehaviour)).text = "NEW";
        }

        void BuildModalWindow()
        {
            // The modal is a prefab under the GameAssets root with a CanvasGroup. GameHost checks
            // that group's alpha and blocksRaycasts to tell whether a modal is open.
            var modal = _assets.Prefab("ModalWindow", typeof(RectTransform), typeof(CanvasGroup));
            UI("Background", modal.transform);
            UI("Panel", modal.transform);
            var window = modal.AddComponent<ModalWindow>();
            window.bgButton = UI("BgButton", modal.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
            // The close control is referenced through its CanvasGroup; the same object also
            // carries Image, Button, HardwareButton and button sound.
            window.closeButton = UI("Close", modal.transform, typeof(CanvasGroup), typeof(Image), typeof(Button), typeof(HardwareButton), typeof(UIButtonSound)).GetComponent<CanvasGroup>();
            window.icon = UI("Icon", modal.transform, typeof(Image)).GetComponent<Image>();
            window.headerText = Label("Header", modal.transform);
            // The image layout holds the Image, the RawImage and the right-hand text.
            window.imageLayout = UI("ImageLayout", modal.transform, typeof(HorizontalLayoutGroup));
            window.image = UI("Image", window.imageLayout.transform, typeof(Image));
            window.rawImage = UI("RawImage", window.imageLayout.transform, typeof(RawImage));
            window.textRight = Label("TextRight", window.imageLayout.transform).gameObject;
            window.textBottom = Label("Content", modal.transform).gameObject;
            window.buttonsPanel = UI("Buttons", modal.transform);
            // A button template for the modal's buttons panel, with image and label children.
            var button = _assets.Prefab("ModalButton", typeof(RectTransform), typeof(Image), typeof(Button), typeof(HardwareButton), typeof(UIButtonSound));
            // The open modal's back key goes before the menu's exit question.
            button.GetComponent<HardwareButton>().Priority = window.closeButton.GetComponent<HardwareButton>().Priority = 10;
            UI("Image", button.transform, typeof(Image));
            Label("Text", button.transform);
            window.buttonPrefab = button;
            // Written into the shared ModalConfig asset that ModalInstaller was given in
            // GameAssets. Each core-scene build makes a new prefab and replaces this reference.
            _assets.modalConfig.modalWindowPrefab = modal;
        }
    }
}
