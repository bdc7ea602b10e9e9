/*
 * Runs five-card video poker rounds on a shared Deck. InitType picks the hand evaluator, pay table
 * and hand enum type for a GameType, and restores credits and bet from PlayerPrefs. Draw deducts
 * the bet, deals and evaluates five cards, and sets isDeal, the hold phase in which each card
 * reveal enables holding and the Deal button. Deal replaces unheld cards, evaluates again and
 * clears isDeal. The first reveal after that pays the win once through canAddCredits, or DealCards
 * pays directly when all five cards were held and nothing flips. At zero credits an interstitial
 * ad is requested, and credits refill to 100 when it closes or fails.
 */
using System.Linq;
using UnityEngine;
using ru.evrevex.logic;
using System;

public class Game : GameComponentBase, IGameComponent
{

    public GameObject cardProto;
    public Transform cardFolder;
    public Transform cardFirstPos;

    public tk2dSimpleButton DrawBtn, DealBtn, BetOneBtn, BetMaxBtn, MenuBtn;
    public tk2dTextMesh HandText, WinAmountText, CreditsAmountText, BetAmountText;
    public tk2dSprite logo;
    public PayTableComponent ptcJoB, ptcDW, ptcAA, ptcAF, ptcDB, ptcJW;
    public AudioClip betSound, winSound;

    /// <summary>
    /// Filled left to right by InitCards; DealCards rebuilds the evaluated hand in this same order.
    /// </summary>
    CardObj[] cardsObj = new CardObj[5];
    Deck deck = Deck.GetDeck;
    bool isStart = true;

    float cardXdelta = 0.5286f;
    int[] bets = new int[] { 1, 2, 3, 4, 5 };
    int betIndx = 4;

    IPokerGame pg;
    PayTableComponent ptc;
    PlayingCard[] cards;
    string handString = string.Empty;

    int win;
    /// <summary>
    /// isDeal is true in the hold phase between Draw and Deal; canAddCredits allows at most one
    /// payout per Deal.
    /// </summary>
    bool isDeal, allHolded, canAddCredits;
    readonly string gameOver = "Game Over"; 
    readonly string taptohold = "TAP TO HOLD THE CARD";
    PokerHandDW handdw;
    PokerHandJoB handjob;
    /// <summary>
    /// The boxed enum value of the last evaluated hand; the code unboxes it to int and treats
    /// values above zero as a paying hand.
    /// </summary>
    System.Enum pokerHand;
    int credits, bet;
    Type handType;
    float blinkTimer;
    GameType game;
    bool interstitialShowing = false;
    // Use this for initialization
    void Start()
    {
        this.InitCards();

        this.DrawBtn.OnClickEnable += HandleOnClickDraw;
        this.DealBtn.OnClickEnable += HandleOnClickDeal;
        this.BetOneBtn.OnClickEnable += HandleOnClickBetOne;
        this.BetMaxBtn.OnClickEnable += HandleOnClickBetMax;
        this.MenuBtn.OnClickEnable += HandleOnClickMenu;
        this.EnableButtons(false);
        this.ShowHandText(false);
    }
    void Update() {
        // While holding, the hand name and the tap hint swap once per second; with no hand,
        // handString is empty and the hint stays put.
        if (this.isDeal && handString.Length > 0) {
            this.blinkTimer += Time.deltaTime;
            if (this.blinkTimer >= 1) {
                this.blinkTimer = 0;
                if (this.HandText.text != taptohold)
                    this.HandText.text = taptohold;
                else
                    this.HandText.text = handString;
                HandText.Commit();
            }
        }
        // Escape opens the menu only outside the hold phase.
        if (Input.GetKeyDown(KeyCode.Escape) && !isDeal) { 
            HandleOnClickMenu(null, null);
        }
    }


    /// <summary>
    /// Must run before the first Draw, because it sets pg, ptc and handType, which DrawCards and
    /// DealCards use.
    /// </summary>
    public void InitType(GameType game) {
        this.game = game;
        switch (game) {
            case GameType.JackOrBetter:
                this.pg = new PokerGameJoB(new PokerHandEvaluatorJoB());
                this.ptc = this.ptcJoB;
                this.handType = typeof(PokerHandJoB);
            break;
            case GameType.DeucesWild:
                this.pg = new PokerGameDW(new PokerHandEvaluatorDW());
                this.ptc = this.ptcDW;
                this.handType = typeof(PokerHandDW);
            break;
            case GameType.AllAmerican:
                this.pg = new PokerGameJoB(new PokerHandEvaluatorJoB());
                this.ptc = this.ptcAA;
                this.handType = typeof(PokerHandJoB);
            break;
            case GameType.AcesAndFaces:
                this.pg = new PokerGameAF(new PokerHandEvaluatorAF());
                this.ptc = this.ptcAF;
                this.handType = typeof(PokerHandAF);
            break;
            case GameType.DoubleBonusPoker:
                this.pg = new PokerGameDB(new PokerHandEvaluatorDB());
                this.ptc = this.ptcDB;
                this.handType = typeof(PokerHandDB);
            break;
            case GameType.JokerWildPoker:
                this.pg = new PokerGameJW(new PokerHandEvaluatorJW());
                this.ptc = this.ptcJW;
                this.handType = typeof(PokerHandJW);
            break;
        }
        logo.SetSprite(game.ToString());
        this.ptcJoB.Hide();
        this.ptcDW.Hide();
        this.ptcAA.Hide();
        this.ptcAF.Hide();
        this.ptcDB.Hide();
        this.ptcJW.Hide();

        // Switching games returns all cards to the deck and turns the five cards face down and
        // unheld.
        this.deck.ReleaseCards();

        foreach (CardObj d in this.cardsObj) {
            if (d.IsHold)
                d.IsHold = false;
            d.Close();
        }
        this.HandText.text = string.Empty;
        this.HandText.Commit();
        this.ShowHandText(false);

        this.ptc.Show();
        this.ptc.HideHand();
        this.ptc.SetBet(this.bet);
        // Credits default to 100 on first run, and a saved balance of zero or less is also
        // replaced by 100.
        this.credits = PlayerPrefs.GetInt("credits", 100);
        if (this.credits <= 0)
            this.credits = 100;
        this.bet = PlayerPrefs.GetInt("bet", 5);
        this.ChangeCredits(this.credits);
        this.ChangeBet(this.bet, true);
        this.Show();
        // EnableButtons runs first, so the two calls after it force Draw on and Deal off whatever
        // isDeal holds.
        this.EnableButtons(true);
        this.EnableDrawBtn(true);
        this.EnableDealBtn(false);
    }

    public void DrawCards(params object[] args)
    {
        this.deck.ReleaseCards();
        this.ShowHandText(false);

        this.win = 0;
        // Lowers the bet to what the player can afford: 3 credits with a bet of 5 lowers the bet
        // to 3 and leaves 0 credits.
        while (this.credits < this.bet && this.credits > 0) {
            this.bet--; 
            this.ChangeBet(this.bet, true);
        }
        this.credits -= this.bet;
        PlayerPrefs.SetInt("credits", this.credits);
        PlayerPrefs.Save();
        this.ChangeCredits(this.credits);

        PlayingCard[] cards = CardGenerator.GetCards(this.deck, this.cardsObj.Length, this.game);


         
        this.pokerHand = this.pg.EvaluateHand(cards);

        for (int k = 0; k < this.cardsObj.Length; k++) {
            this.cardsObj[k].SetCard(cards[k]);
        }
    }

    public void DealCards()
    {

        // Taken before anything changes: if every card is held, none flips and no reveal will
        // arrive to pay out.
        this.allHolded = this.cardsObj.All(c => c.IsHold);
        

        this.ShowHandText(false);

        CardObj[] cards = this.cardsObj.Where(card => !card.IsHold).ToArray();

        // The deck keeps the flags set at the draw, so neither held nor discarded cards can be
        // dealt again this round.
        PlayingCard[] cs = CardGenerator.GetCards(deck, cards.Length, this.game);

        for (int k = 0; k < cards.Length; k++) {
            cards[k].SetCard(cs[k]);
        }

        cs = new PlayingCard[this.cardsObj.Length];
        // Rebuilds the full hand from the card objects in screen order, so held cards keep their
        // slots.
        for (int k = 0; k < cs.Length; k++) {
            cs[k] = this.cardsObj[k].ThisCard;
        }

        this.pokerHand = this.pg.EvaluateHand(cs);
        // The win is looked up from the hand, bet and game only when the hand value is above zero;
        // otherwise it is 0.
        this.win = ((int)(object)this.pokerHand > 0) ? PayTable.Get(this.pokerHand, this.bet, this.game) : 0;
        this.canAddCredits = true;
        
        if (this.allHolded) {
            this.HandText.text = ((int)(object)this.pokerHand > 0) ? this.pokerHand.ToString().Replace("_", " ") : this.gameOver;
            this.WinAmountText.text = (this.win > 0) ? (this.win.ToString() + " credits") : string.Empty;
            if (this.win > 0) {
                this.HandText.transform.position = new Vector3(-0.4917738F, -1.07071F, -0.01F);
                audio.clip = this.winSound;
                audio.Play();
            }
            else
                this.HandText.transform.position = new Vector3(0, -1.07071F, -0.01F);
            
            this.HandText.Commit();
            this.WinAmountText.Commit();
            this.ShowHandText(true);
            this.ptc.SetHand(this.pokerHand, this.handType);
            this.canAddCredits = false;
            this.credits += this.win;
            this.ChangeCredits(this.credits);
            PlayerPrefs.SetInt("credits", this.credits);
            PlayerPrefs.Save();

            // isDeal is still true here, so EnableButtons would turn Deal on; the two calls after
            // it change that to Draw only.
            this.EnableButtons(true);
            this.EnableDrawBtn(true);
            this.EnableDealBtn(false);
            CheckZero();
        }

        foreach (CardObj c in this.cardsObj) {
            if (c.IsHold)
                c.IsHold = false;
        } 
    }

    public override void Hide(params object[] args)
    {
        this.transform.position = new Vector2(1000, 0);
        this.EnableButtons(false);
        this.EnableDealBtn(false);
        this.EnableDrawBtn(false);
    }

    public override void Show(params object[] args)
    {
        this.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Only the win amount's renderer is toggled; HandText stays visible and is cleared by emptying
    /// its text.
    /// </summary>
    void ShowHandText(bool show)
    {
        this.WinAmountText.renderer.enabled = show;
    }

    void InitCards()
    {

        GameObject g;
        for (int k = 0; k < this.cardsObj.Length; k++)
        {
            g = Instantiate(this.cardProto) as GameObject;
            // Cards are spaced cardXdelta apart along x from cardFirstPos, so the fifth card sits
            // 4 × 0.5286 = 2.1144 to the right.
            g.transform.position = new Vector3(this.cardFirstPos.position.x + this.cardXdelta * k, this.cardFirstPos.position.y, this.cardFirstPos.position.z);
            g.transform.parent = this.cardFolder;
            g.name = (k + 1).ToString();
            this.cardsObj[k] = g.GetComponent<CardObj>();
            this.cardsObj[k].OnResult += HandleOnResultCard;

            g.GetComponent<tk2dSimpleButton>().OnClickEnable += HandleOnClickCard;
        }
    }

	/// <summary>
	/// Runs once per revealed card while holds are possible, so the text, sound and pay table
	/// highlight repeat for each card; after the draw only the first reveal ends the hand.
	/// </summary>
	void HandleOnResultCard (object sender, LogicEventArgs args)
	{
        // Later reveals would bring Draw back and ask for another ad while one is awaited.
        if (!this.isDeal && !this.canAddCredits)
            return;
        // Enum names become display text by replacing underscores with spaces, so a member written
        // like Two_Pair shows as Two Pair.
        this.handString =  ((int)(object)this.pokerHand > 0) ? this.pokerHand.ToString().Replace("_", " ") : string.Empty;
        this.blinkTimer = 0;

		// With no hand, the hold phase invites the player to hold cards and the finished round
		// shows Game Over.
		this.HandText.text = this.handString.Length > 0 ? this.handString : (this.isDeal?taptohold:this.gameOver);
        this.WinAmountText.text = (this.win > 0) ? (this.win.ToString() + " credits") : string.Empty;
        if (this.win > 0) {
            // HandText moves left to x −0.49 when there is a win and sits at x 0 otherwise, the
            // same positions DealCards uses.
            this.HandText.transform.position = new Vector3(-0.4917738F, -1.07071F, -0.01F);
            audio.clip = this.winSound;
            audio.Play();
        }
        else
            this.HandText.transform.position = new Vector3(0, -1.07071F, -0.01F);
		
        this.HandText.Commit();
        this.WinAmountText.Commit();
        this.ShowHandText(true);
        this.ptc.SetHand(this.pokerHand, this.handType);
        // After Deal this ends the round by restoring Draw, paying once and checking for an empty
        // balance; during holding it swaps Draw for Deal and lets the cards be tapped.
        if (!this.isDeal) {

            this.EnableButtons(true);
            this.EnableDrawBtn(true);
            this.EnableDealBtn(false);
            if (this.canAddCredits) {
                this.canAddCredits = false;
                this.credits += this.win;
                this.ChangeCredits(this.credits);
                PlayerPrefs.SetInt("credits", this.credits);
                PlayerPrefs.Save();
            }
            CheckZero();
        }
        else {
            this.EnableDrawBtn(false);
            this.EnableDealBtn(true);
            this.EnableCards(true);
        }

		
	}

    void CheckZero() {

        // Only an exact zero starts the ad; DrawCards lowers the bet so that the last bet leaves
        // credits at zero rather than below it.
        if (this.credits == 0) {
            CallInterstitialAndroid();
        }
    }

    void HandleOnClickCard(object sender, EventArgs e) {
        // Taps count only in the hold phase after the first Draw; toggling IsHold also shows the
        // hold marker and plays its sound.
        if (!this.isDeal || this.isStart)
            return;
        CardObj card = ((tk2dSimpleButton)sender).gameObject.GetComponent<CardObj>();
        card.IsHold = !card.IsHold;
    }

    void HandleOnClickDraw(object sender, EventArgs e)
    {

        this.ptc.HideHand();
        this.HandText.text = string.Empty;
        this.HandText.Commit();

        if (this.isStart)
            this.isStart = false;
        this.DrawCards();
        // Set after DrawCards returns but before any flip animation completes, so every reveal
        // from this draw is handled as the hold phase.
        this.isDeal = true;
        this.EnableButtons(false);
        this.EnableCards(false);
    }

    void HandleOnClickDeal(object sender, EventArgs e)
    {
        this.ptc.HideHand();
        this.HandText.text = string.Empty;
        this.HandText.Commit();
        this.EnableButtons(false);
        this.DealCards();
        // Cleared after DealCards so its all-held branch still sees isDeal true; the reveals come
        // later, see it false and pay out.
        this.isDeal = false;
    }

    void HandleOnClickMenu(object sender, EventArgs e)
    {
        this.Hide();
        FindObjectOfType<MainMenu>().Show();
    }

    void HandleOnClickBetMax(object sender, EventArgs e)
    {
        this.betIndx = this.bets.Length - 1;
        this.bet = this.bets[this.betIndx];
        this.ChangeBet(this.bet, false);
    }

    void HandleOnClickBetOne(object sender, EventArgs e)
    {
        // Cycles through 1 to 5 and wraps: a bet of 5 at index 4 moves to index 5, which wraps to
        // 0 and gives a bet of 1.
        this.betIndx = GetBetIndx();
        this.betIndx++;
        if (this.betIndx >= this.bets.Length)
            this.betIndx = 0;
        this.bet = this.bets[this.betIndx];
        this.ChangeBet(this.bet, false);
    }

    int GetBetIndx() {
        for (int k = 0; k < this.bets.Length; k++) {
            if (this.bets[k] == this.bet)
                return k;
        }
        return this.bets.Length - 1;
    }

    void ChangeBet(int bet, bool isMute = false) {

        this.BetAmountText.text = bet.ToString();
        this.BetAmountText.Commit();

        PlayerPrefs.SetInt("bet", bet);
        PlayerPrefs.Save();

        this.ptc.SetBet(bet);

        if (!isMute) {
            audio.clip = this.betSound;
            audio.Play();
        }
    }

    void ChangeCredits(int cr) {
        this.CreditsAmountText.text = cr.ToString();
        this.CreditsAmountText.Commit();
    }

    void EnableButtons(bool enable) {
        this.BetOneBtn.Enabled = enable;
        this.BetMaxBtn.Enabled = enable;
        this.MenuBtn.Enabled = enable;
        // When enabling, only the button for the current phase turns on, Deal during holding and
        // Draw otherwise; disabling turns both off.
        this.DealBtn.Enabled = enable? this.isDeal:enable;
        this.DrawBtn.Enabled = enable? !this.isDeal:enable;
    }

    void EnableCards(bool enable) {
        foreach (CardObj d in this.cardsObj) {
            d.GetComponent<tk2dSimpleButton>().Enabled = enable;
        }
    }


    void EnableDrawBtn(bool enabled) {
        
        this.DrawBtn.renderer.enabled = enabled;
        this.DrawBtn.Enabled = enabled;
        if (enabled) {
            // Draw and Deal share one screen spot, and the hidden one is parked at x 1000.
            this.DrawBtn.transform.position = new Vector3(0.9948758F, -1.571299F, -0.01F);
        }
        else {
            this.DrawBtn.transform.position = new Vector3(1000, -1.571299F, -0.01F);
        }
    }
    void EnableDealBtn(bool enabled) {

        this.DealBtn.renderer.enabled = enabled;
        this.DealBtn.Enabled = enabled;
        
        if (enabled) {
            this.DealBtn.transform.position = new Vector3(0.9948758F, -1.571299F, -0.01F);
        }
        else {
            this.DealBtn.transform.position = new Vector3(1000, -1.571299F, -0.01F);
        }
    }

    void CallInterstitialAndroid() {

        // Controls stay off and Please wait is shown until the ad is dismissed or fails to load;
        // either handler refills the credits.
        this.EnableButtons(false);
        this.HandText.text = "Please wait";
        this.HandText.Commit();
        AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
        AdMobAndroidManager.interstitialReceivedAdEvent += HandleinterstitialReceivedAdEvent;
        AdMobAndroidManager.interstitialDismissingScreenEvent += HandleinterstitialDismissingScreenEvent;
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent += HandleinterstitialFailedToReceiveAdEvent;
    }

    void HandleinterstitialReceivedAdEvent()
    {
        if (AdMobAndroid.isInterstitalReady())
        {
            AdMobAndroid.displayInterstital();
            interstitialShowing = true;
        }
    }

    void HandleinterstitialFailedToReceiveAdEvent(string obj)
    {


        this.interstitialShowing = false;
        // A failed ad still refills credits to 100 and brings back Draw, so play continues without
        // the ad.
        this.credits = 100;
        this.ChangeCredits(this.credits);
        PlayerPrefs.SetInt("credits", this.credits);
        PlayerPrefs.Save();

        this.EnableButtons(true);
        this.EnableDrawBtn(true);
        this.EnableDealBtn(false);
    }

    void HandleinterstitialDismissingScreenEvent()
    {
        this.interstitialShowing = false;
        this.credits = 100;
        this.ChangeCredits(this.credits);
        PlayerPrefs.SetInt("credits", this.credits);
        PlayerPrefs.Save();

        this.EnableButtons(true);
        this.EnableDrawBtn(true);
        this.EnableDealBtn(false);
    }
}
