/*
 * Switches the level's game state to Playing when EndAnimGamField runs.
 */
using UnityEngine;

public class GameFieldAnim : MonoBehaviour {

    void EndAnimGamField()
    {
        LevelManager.THIS.gameStatus = GameState.Playing;
    }
}
