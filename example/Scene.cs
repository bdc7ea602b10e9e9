// The engine's part: builds in code what the game's scene would hold, turns commands into taps and
// keys, runs frames and tells what is on screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Every simulated frame advances the clock by this many seconds, and the `wait` command steps
    /// by it too, so `wait 0.1` runs about five frames.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Start()
    {
        // The builder must be registered before the load, because LoadLevel looks level 0 up by
        // index in the registry, and a missing index throws there.
        Engine.RegisterLevel(0, Build);
        Application.LoadLevel(0);
        // The scripts' Awake and Start run only from the frame loop, so the frames run here let
        // the game set itself up before the first screen is printed.
        Settle();
    }

    /// <summary>
    /// Level 0: the camera, the main menu and the game screen, hidden by the menu at start.
    /// </summary>
    static void Build()
    {
        // The camera sits at z = -10 because rays start at the camera's z and run along +z. A
        // button box at z = 0 that is 0.2 deep is then hit at a distance of 0 - 0.1 + 10 = 9.9.
        Make("Camera", null, 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        MainMenu menu = Make("MainMenu", null, 0, 0).AddComponent<MainMenu>();
        string[] types = { "AA", "AF", "DBP", "DW", "JoB", "JWP" };
        // The buttons form a grid of two rows and three columns: i % 3 - 1 gives -1, 0 and 1, so x
        // is -1.2, 0 or 1.2, and the first three sit at y = 0.6. For example, "DW" has i = 3, so
        // it goes to (-1.2, -0.6).
        menu.Types = types.Select((name, i) => Button(name, menu.transform, (i % 3 - 1) * 1.2f, i < 3 ? 0.6f : -0.6f)).ToArray();

        Game game = Make("Game", null, 0, 0, typeof(AudioSource)).AddComponent<Game>();
        Transform screen = game.transform;
        game.logo = Sprite("logo", screen, 0, 1.9f);
        game.ptcJoB = PayTableOf("PayTableJoB", screen);
        game.ptcDW = PayTableOf("PayTableDW", screen);
        game.ptcAA = PayTableOf("PayTableAA", screen);
        game.ptcAF = PayTableOf("PayTableAF", screen);
        game.ptcDB = PayTableOf("PayTableDB", screen);
        game.ptcJW = PayTableOf("PayTableJW", screen);
        game.MenuBtn = Button("Menu", screen, -1.6f, 1.9f);
        game.BetAmountText = Text("BetAmountText", screen, 0.8f, 1.9f);
        game.CreditsAmountText = Text("CreditsAmountText", screen, 1.6f, 1.9f);
        game.cardFolder = Make("Cards", screen, 0, 0).transform;
        game.cardFirstPos = Make("CardFirstPos", screen, -1.06f, 0).transform;
        game.HandText = Text("HandText", screen, 0, -1.07f);
        game.WinAmountText = Text("WinAmountText", screen, 0.9f, -1.07f);
        game.BetOneBtn = Button("BetOne", screen, -1.6f, -1.57f);
        game.BetMaxBtn = Button("BetMax", screen, -0.6f, -1.57f);
        game.DrawBtn = Button("Draw", screen, 1f, -1.57f);
        // Deal shares Draw's point, so a tap at that point hits either box, while `click` picks
        // the object by its name.
        game.DealBtn = Button("Deal", screen, 1f, -1.57f);
        game.betSound = new AudioClip { name = "bet" };
        game.winSound = new AudioClip { name = "win" };
        game.cardProto = CardPrototype();
    }

    /// <summary>
    /// Stands for the card prefab, off screen: never seen or tapped, only copied.
    /// </summary>
    static GameObject CardPrototype()
    {
        // At x = -1000 the prototype fails OnScreen's |x| < 100 test, so it is never listed or
        // clicked. Copies made from it can be moved into view.
        GameObject g = Make("CardObj", null, -1000, 0, typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(tk2dSimpleButton), typeof(AudioSource));
        // The card box, 0.5 by 0.7, is taller than the 0.8 by 0.3 buttons, so a tap counts within
        // 0.25 of the card's centre across and 0.35 up or down.
        g.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.7f, 0.2f);
        CardObj card = g.AddComponent<CardObj>();
        card.val = Text("val", g.transform, 0, 0);
        card.valL = Text("valL", g.transform, -0.17f, 0.27f);
        card.valR = Text("valR", g.transform, 0.17f, -0.27f);
        card.valN = Sprite("valN", g.transform, 0, 0);
        card.hold = Sprite("hold", g.transform, 0, -0.45f);
        card.flipO = new AudioClip { name = "flipOpen" };
        card.flipC = new AudioClip { name = "flipClose" };
        card.holdSound = new AudioClip { name = "hold" };
        return g;
    }

    static PayTableComponent PayTableOf(string name, Transform parent)
    {
        // The pay table sits 1.1 above its parent's position. Its markers below are placed
        // relative to the table, so they follow it when it moves.
        PayTableComponent table = Sprite(name, parent, 0, 1.1f).gameObject.AddComponent<PayTableComponent>();
        table.vert = Sprite("vert", table.transform, 0, 0);
        table.hor = Sprite("hor", table.transform, 0, 0);
        table.select = Sprite("select", table.transform, 0, 0);
        table.vertStartPos = Make("vertStartPos", table.transform, -0.3f, 0.4f).transform;
        table.horStartPos = Make("horStartPos", table.transform, 0, -0.4f).transform;
        return table;
    }

    static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
    {
        var g = new GameObject(name, components);
        // The offset is added to the parent's world position before parenting, and the parent
        // setter keeps the world position. The child therefore ends up at parent + (x, y), for
        // example the hold sprite at card.y - 0.45.
        g.transform.position = new Vector3(x, y, 0) + (parent ? parent.position : Vector3.zero);
        g.transform.parent = parent;
        return g;
    }

    static tk2dSprite Sprite(string name, Transform parent, float x, float y)
    {
        tk2dSprite sprite = Make(name, parent, x, y, typeof(tk2dSprite)).GetComponent<tk2dSprite>();
        // The sprite is named after its object, which is the name Screen prints in brackets.
        sprite.SetSprite(name);
        return sprite;
    }

    static tk2dTextMesh Text(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y, typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
    }

    static tk2dSimpleButton Button(string name, Transform parent, float x, float y)
    {
        GameObject g = Sprite(name, parent, x, y).gameObject;
        // The box is centred on the button, so a tap counts within ±0.4 in x and ±0.15 in y.
        g.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.3f, 0.2f);
        return g.AddComponent<tk2dSimpleButton>();
    }

    /// <summary>
    /// The objects on screen: shown by their Renderer, and not moved away to x = 1000 as the game
    /// hides things.
    /// </summary>
    public static GameObject[] OnScreen()
    {
        // Objects with no Renderer, such as the camera, are never listed.
        return Engine.Objects.Where(g => g.GetComponent<Renderer>() is Renderer r && r.enabled && Math.Abs(g.transform.position.x) < 100).ToArray();
    }

    /// <summary>
    /// Each object on screen, with its text or its sprite's name.
    /// </summary>
    public static string Screen()
    {
        // Lines come in the order of Engine.Objects, which is creation order, with copies made
        // later listed after the level's objects.
        return string.Join(Environment.NewLine, OnScreen().Select(g => g.GetComponent<tk2dTextMesh>() is tk2dTextMesh text
            ? g.name + ": " + text.CommittedText : g.name + " [" + g.GetComponent<tk2dBaseSprite>().CurrentSpriteName + "]"));
    }

    /// <summary>
    /// Runs one command, `click NAME`, `key NAME` or `wait SECONDS`, then frames until the cards
    /// have turned.
    /// </summary>
    public static void Run(string command)
    {
        // Only the first space splits the command, so the rest, trimmed, is the argument. A bare
        // `click` gets an empty argument, matches nothing and throws.
        string[] words = command.Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click":
                // When two objects on screen share a name, the one made first is chosen.
                GameObject target = OnScreen().FirstOrDefault(g => g.name == argument);
                if (target == null)
                    throw new ArgumentException("nothing named " + argument + " on screen");
                // Press and release fall on separate frames because Frame clears all input at its
                // end. Each event is therefore seen in exactly one frame, as a tap would be.
                Engine.PressMouse(target.transform.position);
                Engine.Frame(FrameTime);
                Engine.ReleaseMouse(target.transform.position);
                Engine.Frame(FrameTime);
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name,
                // which Program catches and prints.
                KeyCode key = Enum.Parse<KeyCode>(argument);
                Engine.PressKey(key);
                Engine.Frame(FrameTime);
                Engine.ReleaseKey(key);
                Engine.Frame(FrameTime);
                break;
            case "wait":
                // float.Parse throws FormatException on bad text. Zero or a negative value runs no
                // frames here, though Settle still runs afterwards.
                for (float left = float.Parse(argument, CultureInfo.InvariantCulture); left > 0; left -= FrameTime)
                    Engine.Frame(FrameTime);
                break;
            default:
                throw new ArgumentException("commands: click NAME, key NAME, wait SECONDS");
        }
        // Every command ends by settling, so the printed screen shows what happens once card turns
        // are over.
        Settle();
    }

    /// <summary>
    /// Runs frames until no card has been turning for three frames, so that what the last turn
    /// started has answered too.
    /// </summary>
    static void Settle()
    {
        // Any frame with a turning card resets the count, and the loop stops after three quiet
        // frames in a row. For example, if a card turns during frames 1 to 4, the loop stops after
        // frame 7. At least three frames always run.
        for (int quiet = 0; quiet < 3; )
        {
            Engine.Frame(FrameTime);
            bool turning = Engine.Objects.Any(g => g.GetComponent<tk2dSpriteAnimator>() is tk2dSpriteAnimator a && a.Playing);
            quiet = turning ? 0 : quiet + 1;
        }
    }
}
