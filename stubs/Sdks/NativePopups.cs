// Stand-in for the native pop-up plugin (rate-us and message dialogs): records each pop-up and answers it in the next frame.
using System;
using System.Collections.Generic;
using SdkStandIns;

public enum MessageState { RATED, REMIND, DECLINED, CLOSED }

/// <summary>
/// A rate-us dialog. InitRateUS records it in `shown`; next frame the Android and iOS complete
/// events are raised with `answer` (REMIND unless a test sets another).
/// </summary>
public class NativeRateUS {
    public static readonly List<NativeRateUS> shown = new List<NativeRateUS>();
    public static MessageState answer = MessageState.REMIND;

    public readonly string title;

    public NativeRateUS(string title, string message, string rate, string later, string decline) {
        this.title = title;
    }

    public void SetAndroidLink(string link) { }
    public void SetAppleId(string id) { }

    public void InitRateUS() {
        shown.Add(this);
        var state = answer;
        NextFrame.Run(() => {
            AndroidRateUsPopUp.Raise(state);
            IOSRateUsPopUp.Raise(state);
        });
    }
}

/// <summary>A one-button message dialog: recorded in `shown`; its button is pressed next frame (CLOSED).</summary>
public class NativeMessage {
    public static readonly List<NativeMessage> shown = new List<NativeMessage>();

    public NativeMessage(string title, string message, string button1) {
        shown.Add(this);
        NextFrame.Run(() => {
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
