using UnityEngine;

public enum GameState { PrepareGame, Playing }

public enum LimitType { Moves, Time }

public enum Target { Score }

public class LevelManager : MonoBehaviour {
    public static LevelManager THIS;
    public bool FacebookDisable;
    public GameState gameStatus;
    public LimitType limitType;

	void Awake () {
        THIS = this;
	}
}
