/*
 * Holds one shared set of playing cards, created on first use by GetDeck. CardGenerator sets their
 * IsDrawn flags and ReleaseCards clears them between hands.
 */
using System;

public class Deck
{
	static Deck deck;

		
	PlayingCard[] cards = new PlayingCard[54];
	
	private Deck ()
	{
		int k = 0;	
		foreach (NominalValue n in Enum.GetValues(typeof(NominalValue))) {
			if (n == NominalValue.Joker )
				continue;
			
			
			cards[k] = new PlayingCard(Suits.Clubs, n);
			k++;
		}
		// Spades and hearts keep the joker value while clubs and diamonds skip it, so the deck has
		// a spades joker and a hearts joker.
		foreach (NominalValue n in Enum.GetValues(typeof(NominalValue))) {
			cards [k] = new PlayingCard(Suits.Spades, n);
			k++;
		}
		foreach (NominalValue n in Enum.GetValues(typeof(NominalValue))) {
			cards [k] = new PlayingCard(Suits.Hearts, n);
			k++;
		}
		foreach (NominalValue n in Enum.GetValues(typeof(NominalValue))) {
			if (n == NominalValue.Joker )
				continue;
			
			
			cards [k] = new PlayingCard (Suits.Diamonds, n);
			k++;
		}
	}

	public static Deck GetDeck {
		get {
			if (deck == null)
				deck = new Deck ();
			return deck;
		}
	}

	public PlayingCard[] Cards {
		get {
			return this.cards;
			}
	}

	/// <summary>
	/// Clears every flag so the next draw can pick from the whole deck.
	/// </summary>
	public void ReleaseCards()
	{
		foreach (PlayingCard p in cards) {
			if (p.IsDrawn)
				p.IsDrawn = false;
		}
	}
}
