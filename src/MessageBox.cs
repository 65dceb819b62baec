/*
 * A single reusable dialog with one message and up to four buttons. Instance() finds or creates
 * the one MessageBox. The static ShowTip, ShowYesNoDialog and ShowOptions all funnel into Show,
 * which decides which buttons are visible and stores one callback per button. OnButtonClick hides
 * the dialog and then runs the callback stored for the button that was pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MessageBox : MonoBehaviour
{
    [SerializeField]
    private Button okButton;
    [SerializeField]
    private Text okButtonText;
    private Action okAction;

    [SerializeField]
    private Button yesButton;
    [SerializeField]
    private Text yesButtonText;
    private Action yesAction;

    [SerializeField]
    private Button noButton;
    [SerializeField]
    private Text noButtonText;
    private Action noAction;

    [SerializeField]
    private Button cancelButton;
    private Action cancelAction;

    [SerializeField]
    private Text messageText;

    private static MessageBox _instance;

    /// <summary>
    /// Lookup order is the cached field, then any active MessageBox in the scene, then a prefab
    /// from Resources. The result is cached, so later calls reuse the same object.
    /// </summary>
    public static MessageBox Instance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType<MessageBox>();
        }

        if (_instance == null)
        {
            // typeof(MessageBox).ToString() gives the full type name, "MessageBox" since there is
            // no namespace, and that is the Resources path loaded.
            MessageBox asset = Resources.Load<MessageBox>(typeof(MessageBox).ToString());

            _instance = Instantiate(asset);
        }

        return _instance;
    }

    public static void ShowTip(string message,
        string ok = "OK",
        System.Action okCallBackAction = null)
    {
        // Passing string.Empty as the second label makes Show take its single-button branch, with
        // the OK button labelled by ok.
        Instance().Show(message, ok, okCallBackAction, string.Empty, null, null);
    }

    public static void ShowYesNoDialog(string message,
        string yes, System.Action yesCallBackAction,
        string no, System.Action noCallBackAction)
    {
        Instance().Show(message, yes, yesCallBackAction, no, noCallBackAction, null);
    }

    public static void ShowOptions(string message,
        string option1, System.Action option1CallBackAction,
        string option2, System.Action option2CallBackAction,
        System.Action cancelCallBackAction)
    {
        // A non-null cancel callback is the only thing that makes Show activate the cancel button.
        Instance().Show(message, option1, option1CallBackAction, option2, option2CallBackAction, cancelCallBackAction);
    }

    private void Show(string message,
      string yes, System.Action yesCallBackAction,
      string no, System.Action noCallBackAction,
      System.Action closeCallBackAction)
    {
        messageText.text = message;


        if (closeCallBackAction == null)
        {
            cancelButton.gameObject.SetActive(false);
            cancelAction = null;
        }
        else
        {
            cancelButton.gameObject.SetActive(true);
            cancelAction = closeCallBackAction;
        }


        // The mode is chosen by the second label. If it is null or empty, only OK is shown,
        // carrying the yes label and callback. Otherwise Yes and No are shown and OK is hidden.
        // For example, ShowTip("Hi") lands here with "OK" on the button.
        if (string.IsNullOrEmpty(no))
        {
            noButton.gameObject.SetActive(false);
            noAction = null;

            yesButton.gameObject.SetActive(false);
            yesAction = null;

            okButton.gameObject.SetActive(true);
            okButtonText.text = yes;
            okAction = yesCallBackAction;
        }
        else
        {
            noButton.gameObject.SetActive(true);
            noButtonText.text = no;
            noAction = noCallBackAction;

            yesButton.gameObject.SetActive(true);
            yesButtonText.text = yes;
            yesAction = yesCallBackAction;

            okButton.gameObject.SetActive(false);
            okAction = null;


        }

        // The same instance is reused, so each call overwrites the callbacks stored by the
        // previous one.
        gameObject.SetActive(true);
    }


    /// <summary>
    /// The box is closed before the callback runs. A callback that opens another dialog, as
    /// MessageBoxDemo.ShowMessage does, therefore re-shows this same instance and is not hidden
    /// afterwards.
    /// </summary>
    public void OnButtonClick(Button evt)
    {
        CloseMessageBox();

        // Each call compares evt with one button, so only the pressed button's stored action runs.
        // Hidden buttons hold null actions.
        InvokeAction(evt, okButton, okAction);
        InvokeAction(evt, yesButton, yesAction);

        InvokeAction(evt, noButton, noAction);
        InvokeAction(evt, cancelButton, cancelAction);

    }

    private bool InvokeAction(Button evt,
          Button targetButton,
          System.Action targetAction)
    {
        if (evt == targetButton)
        {
            if (targetAction != null)
            {
                targetAction();
            }

            return true;
        }

        return true;
    }

    public void CloseMessageBox()
    {
        gameObject.SetActive(false);
    }

}
