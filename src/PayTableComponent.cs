/*
 * Marks the chosen bet column and the winning hand row on a pay-table graphic, using one sprite
 * per line and a third where they cross. SetBet must run before SetHand, because the crossing
 * sprite takes its x from the column sprite.
 */
using System;
using UnityEngine;

public class PayTableComponent : GameComponentBase
{
    public tk2dSprite vert;
    public tk2dSprite hor;
    public tk2dSprite select;
    public Transform vertStartPos;
    public Transform horStartPos;

    private float posX;
    private float posY;
    private float deltaX = 0.32231325f;
    private float deltaY = 0.1090747f;

    private void Awake()
    {
        vert.renderer.enabled = false;
        hor.renderer.enabled = false;
        select.renderer.enabled = false;
        Hide();
    }

    private void Update()
    {

    }

    public void SetBet(int bet)
    {
        vert.renderer.enabled = true;
        // Columns are deltaX apart, starting at vertStartPos: bet 1 sits at the start and bet 5
        // sits 4 × deltaX ≈ 1.289 to the right.
        vert.transform.position = new Vector3(vertStartPos.position.x + deltaX * (bet - 1), vertStartPos.position.y, vertStartPos.position.z);
    }

    public void HideHand()
    {
        hor.renderer.enabled = false;
        select.renderer.enabled = false;
    }

    public void SetHand(Enum hand, Type type)
    {
        // Hand enums start at 1, so value 0 (no hand) gives -1 and leaves the markers as they
        // were. Full_House in PokerHandJoB is 6, so its row lands 5 × deltaY above horStartPos.
        var val = Convert.ToInt32(hand) - 1;

        if (val >= 0)
        {
            hor.renderer.enabled = true;
            select.renderer.enabled = true;
            hor.transform.position = new Vector3(horStartPos.position.x, horStartPos.position.y + deltaY * val, horStartPos.position.z);
            select.transform.position = new Vector3(vert.transform.position.x, hor.transform.position.y, -0.03f);
        }
    }
}
