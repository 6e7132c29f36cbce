/*
 * Static hub through which game systems broadcast and hear match-wide state changes. Listeners add
 * handlers to the static events, and any code raises one through its matching Trigger method,
 * which calls the subscribed handlers in the order they were added.
 */
using UnityEngine;

public static class GameEventManager
{
	public delegate void GameEvent();

    public static event GameEvent GameStart;
    public static event GameEvent GameOver;
    public static event GameEvent GameWin;
    public static event GameEvent MainMenu;

    public static event GameEvent PauseGame;
    public static event GameEvent ContinueGame;

    public static void TriggerGameStart()
    {
        // The null check skips raising an event that has no subscribers, since invoking a null
        // delegate would throw NullReferenceException.
        if (GameStart != null)
        {
            GameStart();
        }
    }
    public static void TriggerGameOver()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }
    public static void TriggerGameWin()
    {
        if (GameWin != null)
        {
            GameWin();
        }
    }
    public static void TriggerMainMenu()
    {
        if (MainMenu != null)
        {
            MainMenu();
        }
    }
    public static void TriggerPauseGame()
    {
        if (PauseGame != null)
        {
            PauseGame();
        }
    }
    public static void TriggerContinueGame()
    {
        if (ContinueGame != null)
        {
            ContinueGame();
        }
    }
}
