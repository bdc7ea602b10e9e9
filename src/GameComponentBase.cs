/*
 * Base for controllers: Show and Hide toggle the renderer of this object and its direct children,
 * not deeper descendants.
 */
using ru.evrevex.logic;
using UnityEngine;

/// <summary>
/// GameComponentBase - класс базовых свойств всех контроллеров
/// </summary>
public abstract class GameComponentBase : MonoBehaviour, IGameComponent
{
	public virtual event DLogicEvent OnResult;
	public virtual bool IsShow { get; set; }
	public virtual void Show(params object[] args)
	{
		SetRenderer(true);
	}
	
	public virtual void Hide(params object[] args)
	{
		SetRenderer(false);
	}

	// Set renderer
	private void SetRenderer(bool enable)
	{
		// Exceptions are swallowed, so an object without a renderer is skipped silently.
		try
		{
			transform.renderer.enabled = enable;
		}
		catch { }
		for (int i = 0; i < transform.childCount; i++)
		{
			try
			{
				transform.GetChild(i).renderer.enabled = enable;
			}
			catch { }
		}
	}

	public virtual void Do(params object[] args)
	{
	}
}
