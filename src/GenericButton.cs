/*
 * Contract for tappable spots: TouchController calls reachButtonPosition on arrival and
 * playerStartsMoving when the player walks off.
 */
using UnityEngine;

public abstract class GenericButton: MonoBehaviour {

    public abstract void reachButtonPosition();
    public abstract void playerStartsMoving();
	
}
