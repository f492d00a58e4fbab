/*
 * Carries a starting score into DungeonGameState, which casts its param to this type.
 */
using UnityEngine;
using SynoRel.observable;
using AGUnityEngine.UI;
using SynoRel.concurrent;

public class GameParam : SynoRel.StateParam 
{
	public int score;

	public GameParam(int score)
	{
		this.score = score;
	}
}
