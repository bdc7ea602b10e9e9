/*
 * Main menu for choosing a poker variant. Start wires every button in Types to one click handler
 * and hides the Game component. A click turns the button's name into a GameType, hides the menu
 * and starts Game with that type. Escape quits.
 */
using System;
using UnityEngine;

public class MainMenu : GameComponentBase
{
	public tk2dSimpleButton[] Types;
	private GameType gameType;

	public override void Hide( params object[] args)
	{
		transform.position = new Vector2( 1000f, 0f);
	}

	public override void Show( params object[] args)
	{
		transform.position = Vector3.zero;
	}

	private void Start()
	{
		foreach (tk2dSimpleButton t in Types) 
		{
			t.OnClickEnable += HandleOnClickTypeGame;
		}
		FindObjectOfType<Game> ().Hide ();
	}

	private void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// A button name missing from the switch keeps the previous gameType, which on the first click
	/// is the enum's default value.
	/// </summary>
	private void HandleOnClickTypeGame(object sender, EventArgs e)
	{
		tk2dSimpleButton button = (tk2dSimpleButton)sender;
		switch (button.name) 
		{
		case "AA":
			gameType = GameType.AllAmerican;
			break;
		case "AF":
			gameType = GameType.AcesAndFaces; 
			break;
		case "DBP":
			gameType = GameType.DoubleBonusPoker;
			break;			
		case "DW":
			gameType = GameType.DeucesWild;
			break;
		case "JoB":
			gameType = GameType.JackOrBetter;
			break;
		case "JWP":
			gameType = GameType.JokerWildPoker;
			break;
		}
		Hide ();
		FindObjectOfType<Game> ().InitType (gameType);
	}

}
