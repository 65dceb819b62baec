using System;
using UnityEngine;

public static class InfoWindowsCtrl
{
    /// <summary>
    /// Asks Yes/No (or shows one OK when showNo is false) through the MessageBox; Yes/OK sends
    /// yesMethod to target, and closeMethod, when given, is sent once the window closes either way.
    /// </summary>
    public static void AddInfo(GameObject target, string info, string yesMethod, bool showNo = true, string closeMethod = null)
    {
        Action close = () =>
        {
            if (closeMethod != null)
            {
                target.SendMessage(closeMethod);
            }
        };
        Action yes = () =>
        {
            target.SendMessage(yesMethod);
            close();
        };
        if (showNo)
        {
            MessageBox.ShowYesNoDialog(info, "Yes", yes, "No", close);
        }
        else
        {
            MessageBox.ShowTip(info, "OK", yes);
        }
    }
}
