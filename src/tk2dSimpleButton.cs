/*
 * Turns a sprite with a collider into a button for the game code. Update polls a key and the left
 * mouse button, and a mouse press counts only when the ray from viewCamera hits this collider with
 * no other collider in front of it. Down and Up swap sprites, may send messageName to
 * targetObject, and raise events; clickByDown chooses whether the click fires on press or on
 * release. A disabled button raises OnClickInactive and OnClickDisable instead of OnClickEnable,
 * and shows its disabled sprite whenever it is not held down.
 */
using System;
using UnityEngine;
using ru.evrevex.logic;

[AddComponentMenu("2D Toolkit/GUI/tk2dSimpleButton")]
public class tk2dSimpleButton :GameComponentBase, IGameComponent
{

    public bool ButtonDisable
    {
        get
        {
            return buttonDisable;
        }

        set
        {
            buttonDisable = value;
        }
    }

    public Camera viewCamera;
    public string buttonDownSprite = string.Empty;
    public string buttonUpSprite = string.Empty;
    public string buttonPressedSprite = string.Empty;
    public string buttonDisabledSprite = string.Empty;
    public KeyCode buttonKeyPress;
	public AudioClip buttonDownSound;
	public AudioClip buttonUpSound;
    public AudioClip buttonPressedSound;
    public bool buttonDisable = false;

    /// <summary>
    /// Seconds the button has been held, reset on Down; it is sent as the first event argument,
    /// with clickByDown as the second.
    /// </summary>
    float durationOfPressing = 0;

    /// <summary>
    /// Sprite ids resolved from the names above; -1 means no name was given, and that sprite change
    /// is skipped.
    /// </summary>
    int buttonDownSpriteId = -1;
    int buttonUpSpriteId = -1;
    int buttonDisabledSpriteId = -1;
    int buttonPressedSpriteId = -1;

    bool buttonPressed = false;

    public GameObject targetObject;
    public string messageName = string.Empty;
    public bool clickByDown = false;

    tk2dBaseSprite sprite;

    public event EventHandler OnClickEnable;
    public event EventHandler OnClickDisable;
    public event EventHandler OnClickInactive;

    public virtual void Disable()
    {
        ButtonDisable = true;
        if (buttonDisabledSpriteId != -1)
            sprite.spriteId = buttonDisabledSpriteId;
    }

    public virtual void Enable()
    {
        if (ButtonDisable)
        {
            ButtonDisable = false;
            if (buttonUpSpriteId != -1)
                sprite.spriteId = buttonUpSpriteId;
        }
    }

    public bool Enabled
    {
        get
        {
            return !ButtonDisable;
        }

        set
        {
            if (value)
            {
                Enable();
            }
            else
            {
                Disable();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        if (viewCamera == null)
        {
            Transform t = this.transform;
            // Without an assigned camera, the nearest ancestor with a camera is used, then
            // Camera.main.
            while (t && t.camera == null)
                t = t.parent;
            if (t && t.camera != null)
     	        viewCamera = t.camera;
            
            if (viewCamera == null)
                viewCamera = Camera.main;
        }

        sprite = GetComponent<tk2dBaseSprite>();
        
        RefreshSpriteId();
        RefreshButton();

        
        // A missing collider is replaced by a BoxCollider 0.2 deep so that mouse rays can hit it.
        if (this.collider == null)
        {
            BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
            Vector3 size = boxCollider.size;
            size.z = 0.2f;
            boxCollider.size = size;
        }
    }

    void RefreshSpriteId()
    {
        if (sprite)
        {
            buttonDownSpriteId = buttonDownSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonDownSprite) : -1;
            buttonUpSpriteId = buttonUpSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonUpSprite) : -1;
            buttonPressedSpriteId = buttonPressedSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonPressedSprite) : -1;
            buttonDisabledSpriteId = buttonDisabledSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonDisabledSprite) : -1;
        }
    }

    public void RefreshButton()
    {
        RefreshSpriteId();
        // The flip makes the setter below always take effect. An enabled button is marked
        // disabled, then Enable restores it with the up sprite; a disabled one is marked enabled,
        // then Disable restores it with the disabled sprite. The state stays the same and the
        // matching sprite is applied.
        this.ButtonDisable = !this.ButtonDisable;
        this.Enabled = this.ButtonDisable;
    }

    private void PlaySound(AudioClip source)
    {
		if(audio && source)
		{
			audio.PlayOneShot(source);
		}
    }
    public virtual void Down()
    {
        durationOfPressing = 0;
        if (!ButtonDisable && buttonDownSpriteId != -1)
            sprite.spriteId = buttonDownSpriteId;

        if (targetObject != null && messageName.Length > 0 && clickByDown && !this.ButtonDisable)

        {
            targetObject.SendMessage(messageName);
        }

        // Down passes clickByDown and Up passes its inverse, so exactly one of the pair counts as
        // the click.
        SendEventClick(clickByDown);

        buttonPressed = true;
    }

    public virtual void Up()
    {
        if (!ButtonDisable && buttonUpSpriteId != -1)
            sprite.spriteId = buttonUpSpriteId;

        if (ButtonDisable && buttonDisabledSpriteId != -1)
            sprite.spriteId = buttonDisabledSpriteId;

        if (targetObject != null && messageName.Length > 0 && !clickByDown && !this.ButtonDisable)

        {
            targetObject.SendMessage(messageName);
        }

        SendEventClick(!clickByDown);
        buttonPressed = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(buttonKeyPress))
        {
            Down();
            return;
        }

        if (!buttonPressed && Input.GetMouseButtonDown(0))
        {
            Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (collider.Raycast(ray, out hit, 100000000.0f))
            {
                // A second cast that stops 0.01 short of the hit succeeds only if another collider
                // lies in front, which blocks the press.
                if (!Physics.Raycast(ray, hit.distance - 0.01f))
                {
                    Down();
                }
            }
        }

        if (buttonPressed)
        {
            if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(buttonKeyPress))
            {
                Up();
            }
        }

        // Re-applied every frame while the button is not held.
        if (ButtonDisable && !buttonPressed && buttonDisabledSpriteId != -1)
        {
            sprite.spriteId = buttonDisabledSpriteId;
        }

        if (buttonPressed)
            durationOfPressing += Time.deltaTime;
    }

    void SendEventClick(bool downClick)
    {

        // Over one press and release a disabled button raises both events: with clickByDown false,
        // OnClickDisable on press and OnClickInactive on release; with it true, the reverse.
        if (ButtonDisable)
        {

            if (!downClick && OnClickDisable != null)
            {
                OnClickDisable(this, new SimpleButtonEventArgs(string.Empty, new object[] { durationOfPressing, clickByDown }));//Event Args
            }

            if (downClick && OnClickInactive != null)
            {
                OnClickInactive(this, new SimpleButtonEventArgs(string.Empty, new object[] { durationOfPressing, clickByDown }));//Event Args
            }
        }
        else
        {
            if (downClick && OnClickEnable != null)
            {
                OnClickEnable(this, new SimpleButtonEventArgs(string.Empty, new object[] { durationOfPressing, clickByDown }));//Event Args
            }
        }
    }

    public void SendPress()//Event for other classes
    {
        // Only presses; the button stays pressed until Update sees a mouse or key release.
        Down();
    }
}
	/// <summary>
	/// Event data with a name and free arguments; buttons send an empty name.
	/// </summary>
	public class SimpleButtonEventArgs:EventArgs
{

	public SimpleButtonEventArgs(string eventName, params object[] args)
	{
		this.EventName = eventName;
		Args = args;
	}

	public string EventName { get; set; }
	
	public object[] Args { get; set; }
}
