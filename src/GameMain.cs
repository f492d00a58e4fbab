using UnityEngine;

/// <summary>
/// The Game scene's entry point: the states reach the game's manager through it.
/// </summary>
public class GameMain : MonoBehaviour
{
    public GameManager manager;

    void Awake()
    {
        manager = GetComponent<GameManager>();
    }
}
