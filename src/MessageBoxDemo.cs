/*
 * Public methods that open each MessageBox variant. Their callbacks open a plain tip naming the
 * choice, so every press in the first dialog leads straight to a second one on the same reused
 * box.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxDemo : MonoBehaviour {

    void Start () {

    }

    void Update () {
    }



    public void ShowOkTip()
    {
        MessageBox.ShowTip("this is a tip!", "Get it", () =>
        {
            ShowMessage("You click Ok");
        });
    }

    public void ShowYesNo()
    { 
        MessageBox.ShowYesNoDialog("Do you want to have a test!", "Yes", () =>
        {
            ShowMessage("You click Yes");
        },
            "No", () =>
            {
                ShowMessage("You click No");
            });
    }


    public void ShowOption()
    {
        MessageBox.ShowOptions("Which one would you choose?",
            "Die", () =>
            {
                ShowMessage("You choose Die");
            },
            "Live", () =>
            {
                ShowMessage("You choose Live");
            },
            () =>
            {
                // This third callback becomes the cancel action, which is also what makes the
                // cancel button visible.
                ShowMessage("You just give up!");
            }
            );
    }
      

    public void ShowMessage(string text)
    {
        MessageBox.ShowTip(text, "Get it");
    }
}
