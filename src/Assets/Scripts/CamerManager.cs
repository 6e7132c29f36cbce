using UnityEngine;

/// <summary>
/// Moves the main camera between fixed anchor positions, one per game screen. Start places the
/// camera at the main menu anchor and subscribes the gameplay, pause, menu, win and game-over
/// handlers to GameEventManager events. It also fills a background grid parented to the camera, so
/// the grid travels with every jump. The how-to, credits and options anchors are not subscribed to
/// any event here and are reached only by calling their public methods.
/// </summary>
public class CamerManager : MonoBehaviour {

	public Transform gameplayAnchor;
	public Transform mainMenuAnchor;
	public Transform pauseMenuAnchor;
	public Transform gameOverAnchor;
	public Transform optionsAnchor;
	public Transform gameWinAnchor;
	public Transform howToAnchor;
	public Transform creditsAnchor;
	public Transform back;

	// Use this for initialization
	void Start () {
		Camera.main.transform.position = mainMenuAnchor.position;
		GameEventManager.ContinueGame +=EnterGame;
		GameEventManager.GameOver +=GameOver;
		// Both continuing and starting a game lead to the same gameplay anchor.
		GameEventManager.GameStart +=EnterGame;
		GameEventManager.MainMenu +=MainMenu;
		GameEventManager.PauseGame +=PauseGame;
		GameEventManager.GameWin +=GameWin;

		// Builds a 31 by 31 grid with i and j from -15 to 15 at spacing 2, covering -30 to 30 in
		// camera-local x and y at depth 100. Parenting each tile afterwards keeps its world
		// position.
		for(int i =-15;i<16;i++)
		{
			for(int j =-15;j<16;j++)
			{
				Transform spawnedBack = (Transform)Instantiate(back,Camera.main.transform.TransformPoint( new Vector3(i*2,j*2,100)),Quaternion.identity);
				spawnedBack.parent = Camera.main.transform;
			}		
		}
	 
	}

	public void EnterGame()
	{
		Camera.main.transform.position = gameplayAnchor.transform.position;
	}
	public void PauseGame()
	{
		Camera.main.transform.position = pauseMenuAnchor.transform.position;
	}
	public void MainMenu()
	{
		Camera.main.transform.position = mainMenuAnchor.transform.position;
	}
	public void GameWin()
	{
		Camera.main.transform.position = gameWinAnchor.transform.position;
	}
	public void GameOver()
	{
		Camera.main.transform.position = gameOverAnchor.transform.position;
	}

	public void HowToMenu()
	{
		Camera.main.transform.position = howToAnchor.transform.position;
		
	}
	public void CreditsMenu()
	{
		Camera.main.transform.position = creditsAnchor.transform.position;
		
	}
	public void EnterOptions()
	{
		Camera.main.transform.position = optionsAnchor.transform.position;
	}

}
