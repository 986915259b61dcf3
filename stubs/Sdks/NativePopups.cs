// Stand-in for the native pop-up plugin (rate-us and message dialogs): each is the OS's dialog, open until the user presses one of its buttons through the host.
using System;
using System.Collections.Generic;

public enum MessageState { RATED, REMIND, DECLINED, CLOSED }

/// <summary>An open OS dialog (or a shown full-screen ad, see Appodeal): its title, its buttons' labels and the answer each button raises.</summary>
public class NativeDialog {
    /// <summary>The dialogs open now, the newest last.</summary>
    public static readonly List<NativeDialog> open = new List<NativeDialog>();

    public readonly string kind;
    public readonly string title;
    public readonly string[] buttons;
    readonly Action<int> _answer;

    internal NativeDialog(string kind, string title, string[] buttons, Action<int> answer) {
        this.kind = kind;
        this.title = title;
        this.buttons = buttons;
        _answer = answer;
        open.Add(this);
    }

    /// <summary>Presses the button of that label on the newest open dialog that has one; false if none has.</summary>
    public static bool Press(string button) {
        for (var i = open.Count - 1; i >= 0; i--) {
            var index = Array.IndexOf(open[i].buttons, button);
            if (index < 0) continue;
            var dialog = open[i];
            open.RemoveAt(i);
            dialog._answer(index);
            return true;
        }
        return false;
    }
}

/// <summary>A rate-us dialog: rate, later and decline raise RATED, REMIND and DECLINED.</summary>
public class NativeRateUS {
    static readonly MessageState[] answers = { MessageState.RATED, MessageState.REMIND, MessageState.DECLINED };

    readonly string _title;
    readonly string[] _buttons;

    public NativeRateUS(string title, string message, string rate, string later, string decline) {
        _title = title;
        _buttons = new[] { rate, later, decline };
    }

    public void SetAndroidLink(string link) { }
    public void SetAppleId(string id) { }

    public void InitRateUS() {
        new NativeDialog(nameof(NativeRateUS), _title, _buttons, index => {
            AndroidRateUsPopUp.Raise(answers[index]);
            IOSRateUsPopUp.Raise(answers[index]);
        });
    }
}

/// <summary>A one-button message dialog: its button raises CLOSED.</summary>
public class NativeMessage {
    public NativeMessage(string title, string message, string button1) {
        new NativeDialog(nameof(NativeMessage), title, new[] { button1 }, index => {
            AndroidMessage.Raise(MessageState.CLOSED);
            IOSMessage.Raise(MessageState.CLOSED);
        });
    }
}

public static class AndroidRateUsPopUp {
    public static event Action<MessageState> onRateUSPopupComplete;
    internal static void Raise(MessageState state) { if (onRateUSPopupComplete != null) onRateUSPopupComplete(state); }
}

public static class IOSRateUsPopUp {
    public static event Action<MessageState> onRateUSPopupComplete;
    internal static void Raise(MessageState state) { if (onRateUSPopupComplete != null) onRateUSPopupComplete(state); }
}

public static class AndroidMessage {
    public static event Action<MessageState> onMessagePopupComplete;
    internal static void Raise(MessageState state) { if (onMessagePopupComplete != null) onMessagePopupComplete(state); }
}

public static class IOSMessage {
    public static event Action<MessageState> onMessagePopupComplete;
    internal static void Raise(MessageState state) { if (onMessagePopupComplete != null) onMessagePopupComplete(state); }
}
