// Stand-in for Easy Message Box by XenStudio (Unity Asset Store dialog box): EasyMessageBox.Show and the XenStudio.UI enums; the open boxes can be read and answered by the host. Not the asset's code.
using System;
using System.Collections.Generic;
using XenStudio.UI;

namespace XenStudio.UI
{
    public enum Buttons { Button1 }
    public enum DragTypes { TitleOnly }
    public enum MessageLayout { Horizontal }
    public enum InAnimationTypes { Popup }
    public enum OutAnimationTypes { None }
    public enum MultipleCallBehaviours { ShowNewInstance }
}

public static class EasyMessageBox
{
    public class Box
    {
        public string Message, InputText = "";
        // labels of buttons 1..3 (null where the box has none; a box given no label shows one "OK")
        public string[] ButtonLabels = new string[3];
        internal Action[] clicks = new Action[3];
        internal Action onClose;
        internal Action<string, string> onInput;
    }

    // the boxes on screen, oldest first
    public static readonly List<Box> OpenBoxes = new List<Box>();

    // Argument positions follow the callers: 6/7 button 1, 9/10 button 2, 12/13 button 3, 14 on close,
    // 17 input placeholder, 19 input callback (typed text, label of the pressed button).
    public static void Show(string message, string caption = null, object icon = null, string inputButtonText = null,
        bool modal = false, object parent = null,
        string btnOkText = null, Action btnOkClick = null, object btnOkIcon = null,
        string btnNoText = null, Action btnNoClick = null, object btnNoIcon = null,
        string btnCancelText = null, Action btnCancelClick = null, Action onClose = null,
        bool? closeOnBackground = null, bool hasInput = false, string inputPlaceholder = null, string inputDefault = null,
        Action<string, string> inputCallback = null, Buttons btnOk = Buttons.Button1,
        InAnimationTypes animType = InAnimationTypes.Popup, object inAnimCurve = null, object inAnimTime = null,
        OutAnimationTypes outAnimType = OutAnimationTypes.None, object outAnimCurve = null,
        MessageLayout defaultLayout = MessageLayout.Horizontal,
        MultipleCallBehaviours multipleCallBehaviour = MultipleCallBehaviours.ShowNewInstance,
        DragTypes dragBehaviour = DragTypes.TitleOnly, int sortingOrder = 0)
    {
        var b = new Box
        {
            Message = message, InputText = inputDefault ?? "",
            onClose = onClose, onInput = inputCallback
        };
        b.ButtonLabels[0] = btnOkText; b.ButtonLabels[1] = btnNoText; b.ButtonLabels[2] = btnCancelText;
        if (btnOkText == null && btnNoText == null && btnCancelText == null) b.ButtonLabels[0] = "OK";
        b.clicks[0] = btnOkClick; b.clicks[1] = btnNoClick; b.clicks[2] = btnCancelClick;
        OpenBoxes.Add(b);
    }

    // The shorter argument list ModBanV1 uses (one optional slot fewer before the layout arguments).
    public static void Show(string message, string caption, object icon, string inputButtonText, bool modal, object parent,
        string btnOkText, Action btnOkClick, object btnOkIcon, string btnNoText, Action btnNoClick, object btnNoIcon,
        string btnCancelText, Action btnCancelClick, Action onClose, bool hasInput, string inputPlaceholder,
        string inputDefault, Action<string, string> inputCallback, Buttons btnOk, InAnimationTypes animType,
        object inAnimCurve, object inAnimTime, OutAnimationTypes outAnimType, object outAnimCurve,
        MessageLayout defaultLayout, MultipleCallBehaviours multipleCallBehaviour, DragTypes dragBehaviour, int sortingOrder)
    {
        Show(message, caption, icon, inputButtonText, modal, parent, btnOkText, btnOkClick, btnOkIcon, btnNoText, btnNoClick,
            btnNoIcon, btnCancelText, btnCancelClick, onClose, null, hasInput, inputPlaceholder, inputDefault, inputCallback,
            btnOk, animType, inAnimCurve, inAnimTime, outAnimType, outAnimCurve, defaultLayout, multipleCallBehaviour,
            dragBehaviour, sortingOrder);
    }

    // Host side: presses button n (1..3) of the newest open box: the box closes, then the button's callback runs,
    // then the input callback (for button 1) and the close callback.
    public static void PressButton(int n)
    {
        if (OpenBoxes.Count == 0) throw new InvalidOperationException("No message box is open");
        Box b = OpenBoxes[OpenBoxes.Count - 1];
        if (n < 1 || n > 3 || b.ButtonLabels[n - 1] == null) throw new ArgumentException("The box has no button " + n);
        OpenBoxes.Remove(b);
        b.clicks[n - 1]?.Invoke();
        if (n == 1) b.onInput?.Invoke(b.InputText, b.ButtonLabels[0]);
        b.onClose?.Invoke();
    }
}
