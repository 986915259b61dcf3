using System.Collections.Generic;
using System.Linq;
using System.Text;
using GooglePlayGames;
using Opencoding.CommandHandlerSystem;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zalvevex.Common.GUI;
using Zalvevex.GameInput;

namespace Zalvevex.Host
{
    /// <summary>
    /// Does the engine's part: registers the scenes, loads the boot scene, runs frames at a fixed
    /// frame time and hands a player's taps and clicks to the game the way the EventSystem would.
    /// </summary>
    public class GameHost
    {
        public const float FrameTime = 1f / 30f;

        static GameAssets _assets;

        /// <summary>False once the game has quit.</summary>
        public bool Running { get; private set; }

        /// <summary>Boots on that data folder; the Play Games saved games go to the cloud folder, or stay in memory.</summary>
        public GameHost(string dataFolder, string cloudFolder = null)
        {
            System.IO.Directory.CreateDirectory(dataFolder);
            Application.SetDataFolder(dataFolder);
            PlayGamesPlatform.savedGamesFolder = cloudFolder;
            _assets = _assets ?? new GameAssets();
            var scenes = new GameScenes(_assets);
            SceneManager.RegisterScene(GameScenes.Boot, scenes.BuildBoot);
            SceneManager.RegisterScene(GameScenes.Core, scenes.BuildCore);
            SceneManager.LoadScene(GameScenes.Boot);
            Frame();
        }

        public void Frame(FrameInput input = null)
        {
            Running = Application.RunFrame(FrameTime, input ?? new FrameInput());
        }

        public void Wait(float seconds)
        {
            for (var t = 0f; t < seconds; t += FrameTime)
            {
                Frame();
            }
        }

        /// <summary>
        /// A touch on the left or the right half: pointer down on that TapButton and a mouse press
        /// for the frame.
        /// </summary>
        public bool Tap(bool left)
        {
            var input = new FrameInput { mouseButtonDown = true };
            var button = Object.FindObjectsOfType<TapButton>().FirstOrDefault(b => b.isLeftButton == left);
            if (button != null && Reachable(button.gameObject))
            {
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
            }
            Frame(input);
            return button != null;
        }

        /// <summary>
        /// Presses the button of that label on an open native dialog, or else clicks the active,
        /// interactable button or toggle of that name, or a button whose own label reads so (the
        /// modal's pooled buttons, e.g. RESUME). Nothing under an open native dialog is reached.
        /// </summary>
        public bool Click(string name)
        {
            if (NativeDialog.Press(name))
            {
                Frame();
                return true;
            }
            var live = Object.FindObjectsOfType<Selectable>().Where(s => s.interactable && Reachable(s.gameObject)).ToList();
            var target = live.LastOrDefault(s => s.name == name)
                ?? live.LastOrDefault(s => s.GetComponentInChildren<TMP_Text>()?.text == name);
            if (target == null) return false;
            ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Frame();
            return true;
        }

        /// <summary>The back key for one frame; on a shown ad it closes the ad, and another open native dialog takes it, so the game does not see it.</summary>
        public void Back()
        {
            if (NativeDialog.open.Any(d => d.kind == "Ad") && Click("Close")) return;
            Frame(NativeDialog.open.Count > 0 ? null : new FrameInput { keysDown = { KeyCode.Escape } });
        }

        /// <summary>The home key: the app loses focus and is paused.</summary>
        public void Background()
        {
            Frame(new FrameInput { applicationFocus = false, applicationPause = true });
        }

        /// <summary>Back in the app: resumed and focused.</summary>
        public void Foreground()
        {
            Frame(new FrameInput { applicationPause = false, applicationFocus = true });
        }

        /// <summary>A line typed into the debug console; answers the console's error, or null.</summary>
        public string Console(string line)
        {
            var error = CommandHandlers.HandleCommand(line);
            Frame();
            return error;
        }

        public void Quit()
        {
            Application.Quit();
        }

        /// <summary>Not under an open native dialog, nor outside an open modal, which blocks every touch outside it.</summary>
        static bool Reachable(GameObject go)
        {
            if (NativeDialog.open.Count > 0) return false;
            if (Object.FindObjectsOfType<ModalWindow>().Select(m => m.GetComponent<CanvasGroup>()).Any(g => g.alpha > 0f && g.blocksRaycasts && !go.transform.IsChildOf(g.transform))) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && (!group.interactable || !group.blocksRaycasts || group.alpha <= 0f)) return false;
            }
            return go.activeInHierarchy;
        }

        /// <summary>The open windows, a shown overlay message and the 3-2-1 countdown, the text of their visible labels and the buttons a click reaches, one window a line.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            foreach (var dialog in NativeDialog.open)
            {
                screen.Append('[').Append(dialog.kind).Append("] ").Append(dialog.title);
                foreach (var button in dialog.buttons) screen.Append(" <").Append(button).Append('>');
                screen.AppendLine();
            }
            var windows = Object.FindObjectsOfType<Window>().Where(w => w.IsActive).Select(w => w.transform)
                .Concat(Object.FindObjectsOfType<ModalWindow>().Where(m => m.GetComponent<CanvasGroup>().alpha > 0f).Select(m => m.transform))
                .Concat(Object.FindObjectsOfType<Zalvevex.UI.OverlayMessage.OverlayMessageInstance>().Select(m => m.transform.parent).Distinct())
                .Concat(Object.FindObjectsOfType<Zalvevex.Round.UnpauseCountdownView>().Where(c => c.GetComponent<CanvasGroup>().alpha > 0f).Select(c => c.transform));
            foreach (var window in windows)
            {
                screen.Append('[').Append(window.name).Append(']');
                foreach (var label in window.GetComponentsInChildren<TMP_Text>())
                {
                    if (label.GetComponentInParent<Window>() != window.GetComponent<Window>() || string.IsNullOrEmpty(label.text) || label.alpha <= 0f) continue;
                    screen.Append(' ').Append(label.name).Append('=').Append(label.text);
                }
                foreach (var button in window.GetComponentsInChildren<Button>())
                {
                    if (button.GetComponentInParent<Window>() == window.GetComponent<Window>() && button.interactable && Reachable(button.gameObject)) screen.Append(" <").Append(button.name).Append('>');
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }
    }
}
