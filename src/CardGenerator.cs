/*
 * Deals random cards from a deck that are not yet drawn and marks each one as drawn; jokers are
 * allowed only in JokerWildPoker.
 */
using System;
using UnityEngine;

public static class CardGenerator
{
    public static PlayingCard[] GetCards(Deck d, int num, GameType game)
    {
    	PlayingCard[] cards = new PlayingCard[num];
       
        for (int k = 0; k < num; k++)
        {
            // The range covers every deck slot.
            PlayingCard pc = d.Cards[UnityEngine.Random.Range(0, d.Cards.Length)];
            // A rejected pick decrements k, so the same slot is tried again with a new random
            // card.
            if (pc.IsDrawn || (pc.Value == NominalValue.Joker && game != GameType.JokerWildPoker))
            {
                k--;
                continue;
            }
            pc.IsDrawn = true;
             cards[k] = pc;
        }
        return cards;
    }
}
