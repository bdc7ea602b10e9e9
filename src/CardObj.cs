/*
 * Shows one playing card as a 2D Toolkit sprite that flips between its back and its face, with
 * animations and sounds. SetCard fills the corner and centre labels while they are hidden. It then
 * opens the card, or, if the card is already open, plays the close animation, whose completion
 * opens it again. The face sprite is set, the labels are shown and OnResult is raised only when
 * the open animation completes, so listeners hear about a card once it is visible. Close puts the
 * card back on its back sprite, unheld and hidden, ready for the next SetCard.
 */
using System;
using UnityEngine;
using ru.evrevex.logic;

public class CardObj : GameComponentBase, IGameComponent
{

    public tk2dTextMesh val;
    public tk2dTextMesh valL;
    public tk2dTextMesh valR;
    public tk2dSprite valN;
    public tk2dSprite hold;
    public AudioClip flipO, flipC, holdSound;

    bool isOpen = false;

    PlayingCard thisCard;
    readonly string spr = "card_";
    bool isHold = false;

    public PlayingCard ThisCard {
        get {
            return thisCard;
        }
    }

    public bool IsHold {
        get {
            return isHold;
        }
        // Every assignment, including false, sets the hold marker's visibility and plays the hold
        // sound.
        set {
            isHold = value;
            hold.renderer.enabled = isHold;
            this.audio.clip = this.holdSound;
            this.audio.Play();
        }
    }

    public override event DLogicEvent OnResult;

    public void SetCard(PlayingCard card)
    {
        thisCard = card;
        if (thisCard.Value != NominalValue.Joker)
        {
            // Jacks and above use text in val; lower values use the suit sprite in valN.
            if (thisCard.Value >= NominalValue.Jack)
            {
                val.text = PayTable.NominalText[thisCard.Value];
                val.Commit();
            }
            else
            {
                valN.SetSprite(thisCard.Suit.ToString().ToLower());
            }
            valL.text = PayTable.NominalText[thisCard.Value];
            valL.Commit();
            valR.text = PayTable.NominalText[thisCard.Value];
            valR.Commit();
        }
        // All labels stay hidden during the flip, and OpenCard shows the right ones once the face
        // is set; a joker leaves them all hidden.
        this.val.renderer.enabled = false;
        this.valN.renderer.enabled = false;
        this.valR.renderer.enabled = false;
        this.valL.renderer.enabled = false;
        if (thisCard.Suit == Suits.Clubs || thisCard.Suit == Suits.Spades)
		{
			val.color = Color.black;
			valR.color = Color.black;
			valL.color = Color.black;
		}
		else
		{
			// Red suits get a colour with red channel 193/255 (about 0.76) and no green or blue.
			val.color = new Color (193.0f / 255.0f, 0 / 255.0f, 0 / 255.0f);
			valR.color = new Color (193.0f / 255.0f, 0 / 255.0f, 0 / 255.0f);
			valL.color = new Color (193.0f / 255.0f, 0 / 255.0f, 0 / 255.0f);
		}
		
		
        if (!isOpen)
            OpenCard();
        else
            CloseCard();
    }

    void OpenCard()
    {
        isOpen = true;
        this.audio.clip = this.flipO;
       this.audio.Play();
        this.GetComponent<tk2dSpriteAnimator>().Play("Open");
        this.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = delegate(tk2dSpriteAnimator sender , tk2dSpriteAnimationClip c) {
            // Clearing the handler first makes this callback run once per Open, so a later
            // animation on this animator cannot raise OnResult again.
            sender.AnimationCompleted = null;
            if (thisCard.Value != NominalValue.Joker) {
                this.GetComponent<tk2dSprite>().SetSprite(spr + thisCard.Suit.ToString().ToLower());
                // Jacks and above show the text label and lower values show the suit sprite,
                // matching what SetCard filled in.
                this.val.renderer.enabled = thisCard.Value >= NominalValue.Jack;
                this.valN.renderer.enabled = thisCard.Value < NominalValue.Jack;
                this.valR.renderer.enabled = true;
                this.valL.renderer.enabled = true;
            } else {
                // The spades joker picks the alternate joker sprite.
                this.GetComponent<tk2dSprite>().SetSprite(thisCard.Suit == Suits.Spades ? "joker2" : "joker");
            }
            OnResult(this, new LogicEventArgs());
        };
    }

    void CloseCard()
    {

        isOpen = false;
        this.audio.clip = flipC;
        this.audio.Play();
        this.GetComponent<tk2dSpriteAnimator>().Play("Close");
        this.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = delegate(tk2dSpriteAnimator sender, tk2dSpriteAnimationClip clip) {
            sender.AnimationCompleted = null;
            OpenCard();
        };
    	
    }

    public void Close() {
        this.Start();
    }

    void Start() {
        this.IsHold = false;
        this.val.renderer.enabled = false;
        this.valL.renderer.enabled = false;
        this.valR.renderer.enabled = false;
        this.valN.renderer.enabled = false;
        this.isOpen = false;
        // Resets to the card back; with isOpen false, the next SetCard opens the card without
        // running a close animation first.
        this.GetComponent<tk2dSprite>().SetSprite("image 201");
    }
		
    // Update is called once per frame
    void Update()
    {
    }
}
