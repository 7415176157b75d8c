/*
 * Shows and hides a single no-connection message object, reached through a lazily cached Instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class InternetCheckerMessageManager : MonoBehaviour
{
    private static InternetCheckerMessageManager _instance;
    public static InternetCheckerMessageManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = (InternetCheckerMessageManager)FindObjectOfType(typeof(InternetCheckerMessageManager));
            }
            return _instance;
        }
    }

    private bool isShowMessage;

    public GameObject messageObj;

    public void ShowMessage ()
    {
        // The flag turns repeated calls into no-ops while the message is up.
        if(!isShowMessage)
        {
            messageObj.SetActive (true);
            isShowMessage = true;
        }
    }

    public void CloseMessage ()
    {
        // The visible state is captured before clearing, so EscapeMain learns whether a message
        // was actually open.
        bool active = isShowMessage;
        messageObj.SetActive (false);
        isShowMessage = false;
        EscapeMain.Instance.IsActiveEscape = active;
    }
}
