/*
 * Drives one AudioSource from game events: Start subscribes handlers to GameEventManager and
 * begins the looping menu clip, while Update reapplies the OptionsManager music volume every frame
 * and, once a non-looping track ends, picks a random clip from Music. The loop flag separates held
 * tracks (menu, win, boss) from the shuffled playlist, and the boss clip is kept out of shuffling.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public AudioClip[] Music;
    public AudioClip gameOverMusic;
    public AudioClip bossMusic;
    public AudioClip mainMenuMusic;

	public AudioSource audioS;
	// Use this for initialization
	void Start () {
        GameEventManager.ContinueGame += ContinueMusic;
        GameEventManager.GameOver += GameOverMusic;
        GameEventManager.GameStart += StartMusic;
        GameEventManager.PauseGame += PauseMusic;
        GameEventManager.MainMenu += StopMusic;
        GameEventManager.GameWin += StopMusic;
        audioS = GetComponent<AudioSource>();
        StopMusic();
	}
	
	// Update is called once per frame
	void Update () {
        float musicScale = FindObjectOfType<OptionsManager>().musicScale;
        audioS.volume = musicScale;
        // The game-over clip is non-looping, so a random Music track follows once it finishes;
        // integer Random.Range excludes its upper bound, keeping the index inside the array.
        if (!audioS.isPlaying && !audioS.loop && audioS.clip != bossMusic)
        {
            audioS.clip = Music[Random.Range(0, Music.Length)];
            audioS.Play();
        }
	}

    public void GameWin()
    {
        audioS.clip = mainMenuMusic;
        audioS.loop = true;
        audioS.Play();
    }

    public void BossMusic()
    {
        Debug.Log("boss music");
        audioS.clip = bossMusic;
        audioS.loop = true;
        audioS.Play();
    }

    void StartMusic()
    {
        // Starting a game while the boss clip is set leaves it playing.
        if (audioS.clip == bossMusic)
        {
            return;
        }
        audioS.loop = false;
        audioS.clip = Music[Random.Range(0, Music.Length)];
        audioS.Play();
    }

    void ContinueMusic()
    {
        float musicScale = FindObjectOfType<OptionsManager>().musicScale;
        audioS.volume = musicScale;
    }

    void PauseMusic()
    {
        float musicScale = FindObjectOfType<OptionsManager>().musicScale;
        audioS.volume = .5f*musicScale;
    }

    void StopMusic()
    {
        audioS.clip = mainMenuMusic;
        audioS.loop = true;
        audioS.Play();
    }

    void GameOverMusic()
    {
        audioS.loop = false;
        audioS.clip = gameOverMusic;
        audioS.Play();
    }
}
