/*
 * Holds the global play or stop state, starting as stopped.
 */
using UnityEngine;

public class GameState
{
	//游戏状态
    public static State state = State.stop;
}
