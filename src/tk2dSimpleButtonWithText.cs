/*
 * Adds a text label that dims when the button is disabled and shifts while the button is pressed.
 */
using UnityEngine;

public class tk2dSimpleButtonWithText : tk2dSimpleButton
{

    public tk2dTextMesh textOnButton;
    public bool SaveColor = false;
    public float dx = 0;
    public float dy = 0;

    public override void Disable()
    {
        base.Disable();
        // Keeps the label's colour and lowers its alpha to 0.7.
        if (textOnButton != null)
            textOnButton.color = new Color(textOnButton.color.r, textOnButton.color.g, textOnButton.color.b, 0.7f);
    }

    public override void Enable()
    {
        base.Enable();
        // With SaveColor set, re-enabling keeps the label's colour and only makes it opaque again
        // instead of forcing opaque white.
        if (textOnButton != null)
            textOnButton.color = SaveColor ? new Color(textOnButton.color.r, textOnButton.color.g, textOnButton.color.b, 1) : new Color(1, 1, 1, 1);
    }

    public override void Down()
    {
        base.Down();
        // Moves the label by (−dx, −dy) on press, and Up moves it back; with dx 0.02 it dips 0.02
        // left and returns, so each Down needs a matching Up for the offsets to cancel.
        if (textOnButton != null)
            textOnButton.transform.position = new Vector3(textOnButton.transform.position.x - dx, textOnButton.transform.position.y - dy, textOnButton.transform.position.z);
    }

    public override void Up()
    {
        base.Up();
        if (textOnButton != null)
            textOnButton.transform.position = new Vector3(textOnButton.transform.position.x + dx, textOnButton.transform.position.y + dy, textOnButton.transform.position.z);
    }
}
