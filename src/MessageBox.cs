/*
 * A single on-screen dialog is reused for tips, yes/no questions and two-option choices, plus a
 * separate rating panel. The static helpers fetch the shared instance and pass through to Show,
 * which picks the visible buttons and stores one callback per button. Buttons route their clicks
 * to OnButtonClick, which runs the callback stored for the clicked button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    public MessageBox()
    {
    }

    //ok
    [SerializeField]
    private Button okButton;
    [SerializeField]
    private Text okButtonText;
    private System.Action okAction;
	
    //yes & no
    [SerializeField]
    private Button yesButton;
    [SerializeField]
    private Text yesButtonText;
    private System.Action yesAction;
    [SerializeField]
    private Button noButton;
    [SerializeField]
    private Text noButtonText;
    private System.Action noAction;
    //cancel
    [SerializeField]
    private Button cancelButton;
    private System.Action cancelAction;

    [SerializeField]
    private Text messageText;
    [SerializeField]
    private Text rateText;
    [SerializeField]
    private GameObject messageBoxRoot;
    [SerializeField]
    private GameObject starRoot;

    /// <summary>
    /// This cache is cleared implicitly when the dialog's GameObject is destroyed, because Unity's
    /// overloaded equality treats destroyed objects as null.
    /// </summary>
    private static MessageBox _instance = null;

    public static MessageBox Instance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType<MessageBox>();
        }

        // If none is in the scene, a prefab whose Resources path equals the class name,
        // "MessageBox", is loaded and instantiated.
        if (_instance == null)
        {
            _instance = Instantiate(Resources.Load<MessageBox>(typeof(MessageBox).ToString())) as MessageBox;

        }
        return _instance;
    }

    public static void ShowTip(string message, string ok = "OK", System.Action okCallBackAction = null)
    {
        MessageBox messageWindow = Instance();
        // Passing string.Empty as the second label forces Show into its single OK-button layout,
        // and the null close action hides the cancel button.
        messageWindow.Show(message, ok, okCallBackAction, string.Empty, null, null);
    }

    public static void ShowYesNoDialog(string message, string yes, System.Action yesCallBackAction,
                           string no, System.Action noCallBackAction)
    {
        MessageBox messageWindow = Instance();
        messageWindow.Show(message, yes, yesCallBackAction, no, noCallBackAction, null);
    }

    public static void ShowOptions(string message, string option1, System.Action option1CallBackAction,
                            string option2, System.Action option2CallBackAction,
                            System.Action cancelCallBackAction)
    {
        MessageBox messageWindow = Instance();
        messageWindow.Show(message, option1, option1CallBackAction, option2, option2CallBackAction, cancelCallBackAction);
    }

    public static void ShowRatepanel(string ratestring)
    {


        // Each access goes through Instance(), so the panel is created on first use. The message
        // area is hidden and the star area shown, but Show is not called, so the dialog's own
        // active state is left as it is.
        MessageBox.Instance().rateText.text = "给予 " + ratestring + " 五星好评! 或者告诉我们你的想法";
        MessageBox.Instance().messageBoxRoot.SetActive(false);
        MessageBox.Instance().starRoot.SetActive(true);
    }

    private void Show(string message, string yes,
                                     System.Action yesCallBackAction,
                                     string no, System.Action noCallBackAction,
                                     System.Action closeCallBackAction)
    {
        messageText.text = message;

        // The cancel button appears only when a close callback is supplied, as ShowOptions does.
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

        //dialog
        if (string.IsNullOrEmpty(no) == true)
        {
            noButton.gameObject.SetActive(false);
            noAction = null;
            yesButton.gameObject.SetActive(false);
            yesAction = null;
            //ok button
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

        // The dialog activates itself only after every button and text has been set.
        this.gameObject.SetActive(true);
    }

    //invoke the action bound to the clicked button
    public void OnButtonClick(Button evt)
    {
        // Each check compares the clicked button to one field, so only the matching button's
        // action runs; a null stored action, as on an unused button, is skipped.
        InvokeAction(evt, okButton, okAction);
        InvokeAction(evt, yesButton, yesAction);
        InvokeAction(evt, noButton, noAction);
        InvokeAction(evt, cancelButton, cancelAction);
    }

    private bool InvokeAction(Button evt, Button targetButton, System.Action targetAction)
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
        // The stored callbacks go with the destroyed object; the next static call recreates the
        // dialog through Instance().
        Destroy(this.gameObject);
    }
}
