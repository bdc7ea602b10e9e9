/*
 * Moves the object from a start to a finish position over a set time, following the easing law
 * chosen in typeLawDisplacement. Move records both positions and the duration and picks an easing
 * function. Update then counts the remaining time down each frame, maps it to a 0..1 fraction and
 * interpolates. Once the time is used up, it snaps to the finish and raises OnResult, and Pause
 * freezes this countdown.
 */
using System.ComponentModel;
using ru.evrevex.logic;
using UnityEngine;
using System;

/// <summary>
/// TransformMovementPosition - класс управляет движением текущего устройства.
/// </summary>
public class TransformMovementPosition : GameComponentBase, IGameComponent
{
	public enum TypeLaw
	{
		/// <summary>
		/// Линейное 
		/// </summary>
		Linearly,

		/// <summary>
		/// Параболой с ускорением
		/// </summary>
		ParabolicAcceleration,

		/// <summary>
		/// Параболой с торможением
		/// </summary>
		ParabolicBraking,

		/// <summary>
		/// Гиперболой с ускорением
		/// </summary>
		HyperbolicAcceleration,

		/// <summary>
		/// Гиперболой с торможением
		/// </summary>
		HyperbolicBraking,

		/// <summary>
		/// Синусоидально
		/// </summary>
		Sinusoidal
	};

    private delegate float DProcessing(float arg);

	public override event DLogicEvent OnResult;

	public TypeLaw typeLawDisplacement;

	[DefaultValue(false)]
	public bool IsMoving { get; set; }

	 float counterTime;

	 Vector3 positionStart, positionFinish;

	 float totalTime;

	DProcessing processing;

    bool pause = false;

	void Update()
	{
		if(pause) return;
        if (IsMoving)
        {
            // A time of zero or less finishes on the first frame, before any division by
            // totalTime.
            if(counterTime <= 0)
			{
            	Finished();
				return;
			}
			counterTime -= Time.deltaTime;
			// If the counter has just dropped below zero, the fraction can exceed 1, but
			// Vector3.Lerp clamps it, and the next frame snaps to the finish.
			Iteration(counterTime);
        }
	}

    public void Pause(params object[] args)
    {
        // args[0] must be a boxed bool; while it is true Update does nothing, so the countdown
        // resumes where it stopped.
        pause = (bool)args[0];
    }

	public void Move(Vector2 finishPosition, float time)
	{
		Move(transform.position, new Vector3(finishPosition.x, finishPosition.y, transform.position.z), time);
	}

	public void Move(Vector3 finishPosition, float time)
	{
		Move(transform.position, finishPosition, time);
	}

	/// <summary>
	/// Движение
	/// </summary>
	/// <param name="startPosition">Start position</param>
	/// <param name="finishPosition">Finish position</param>
	/// <param name="time">Time</param>
	public void Move(Vector2 startPosition, Vector2 finishPosition, float time)
	{
        float zAxis = transform.position.z;
		Move(new Vector3(startPosition.x, startPosition.y, zAxis), new Vector3(finishPosition.x, finishPosition.y, zAxis), time);
	}

	/// <summary>
	/// Движение
	/// </summary>
	/// <param name="startPosition">Start position</param>
	/// <param name="finishPosition">Finish position</param>
	/// <param name="time">Time</param>
	public void Move(Vector3 startPosition, Vector3 finishPosition, float time)
	{
		IsMoving = true;
		counterTime = time;
		totalTime = time;
		positionStart = startPosition;
		positionFinish = finishPosition;
		processing = SetProcessing();
	}

	// Установка процессинга закона
	DProcessing SetProcessing()
	{
		switch(typeLawDisplacement)
		{
			// Each law maps remaining time to progress, 0 at the start and 1 at the end: with
			// totalTime 2 and 1.5 s left, Linearly gives 0.25, ParabolicAcceleration 0.0625 and
			// ParabolicBraking 0.4375.
			case TypeLaw.Linearly: return (arg)=>{return (1 - arg / totalTime);};
			case TypeLaw.ParabolicAcceleration: return (arg)=>{return Mathf.Pow(1 - arg / totalTime, 2);};
			case TypeLaw.ParabolicBraking: return (arg)=>{return 1 - Mathf.Pow(arg / totalTime, 2);};
			case TypeLaw.HyperbolicAcceleration: return (arg)=>{return Mathf.Pow(1 - arg / totalTime, 3);};
			case TypeLaw.HyperbolicBraking: return (arg)=>{return 1 - Mathf.Pow(arg / totalTime, 3);};
			// At the start sin(1.5π) = -1 gives 0, and at the end sin(0.5π) = 1 gives 1.
			case TypeLaw.Sinusoidal: return (arg)=>{return 0.5f * (1 + Mathf.Sin(Mathf.PI * (arg / totalTime + 0.5f)));};
			default: return null;
		}
	}
		
	// Завершение движения
	void Finished()
	{
		IsMoving = false;
		transform.position = positionFinish;
		if(OnResult != null) OnResult(this, new LogicEventArgs());
	}

	// Итерация движения
	void Iteration(float counterTime)
	{
		transform.position = Vector3.Lerp(positionStart, positionFinish, processing(counterTime));
	}
}
