/*
 * Runs the match as a small state machine. Start switches to RUNNING; while running, each frame
 * spawns the next hero when none is left in the scene and moves to LOST once treasure reaches
 * zero. The spawner switches to WON when its list is used up. SetGameState also shows or hides the
 * end panel and writes its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public static GameManager instance = null;

    public enum GAME_STATE {
        RUNNING,
        WON,
        LOST,
        START
    }

    public GameObject HeroSpawner;
    GameObject[] heroesInScene;

    public GameObject GameOverText;
    public GameObject GUIPanel;

    GAME_STATE GameState = GAME_STATE.START;

    public float Treasure = 10000;

    public int HeroesDestroyed = 0;


    void Awake() {
        if (instance == null)
        {
            instance = this;
        } else if (instance != this) {
            // There can only be one GameManager no matter what
            Destroy(this.gameObject);
        }
    }

    void Start () {
        SetGameState(GAME_STATE.RUNNING);
    }
	
	// Update is called once per frame
	void Update () {
	    // START has no case and the WON and LOST handlers are empty, so heroes spawn and treasure
	    // is checked only while RUNNING.
	    switch(GameState) {
            case GAME_STATE.LOST:
                HandleGameStateLost();
                break;
            case GAME_STATE.WON:
                HandleGameStateWin();
                break;
            case GAME_STATE.RUNNING:
                HandleGameStateRunning();
                break;
        }
	}

    private void HandleGameStateRunning()
    {
        heroesInScene = GameObject.FindGameObjectsWithTag("Hero");
        // A new hero is requested only on frames with no Hero-tagged object, so heroes arrive one
        // at a time.
        if(heroesInScene.Length <= 0) {
            //new wave
            HeroSpawner.GetComponent<HeroSpawner>().SpawnNextHero();
        }

        // This check runs after the spawn call, so treasure at or below zero ends the game even in
        // a frame where a hero was spawned.
        if (Treasure <= 0)
        {
            SetGameState(GAME_STATE.LOST);
        }
    }

    private void HandleGameStateWin() {

    }

    private void HandleGameStateLost() {

    }

    void OnGUI() {
        GUI.Label(new Rect(0, 0, 200, 20), "Game state: " + GameState.ToString());
        GUI.Label(new Rect(0, 20, 200, 20), "Treasure left: " + Treasure.ToString());
        // The "/4" is fixed text and does not depend on the spawner's list length.
        GUI.Label(new Rect(0, 40, 200, 20), "Heroes defeated: " + HeroesDestroyed.ToString() + "/4");
    }

    internal void RemoveTreasure(int amount)
    {
        Treasure -= amount;
    }

    public void Restart() {

        Application.LoadLevel("MainLevel");
    }

    public void Quit() {
        Application.Quit();
    }

    internal void SetGameState(GAME_STATE state)
    {
        GameState = state;
        switch(GameState) {
            case GAME_STATE.LOST:
                GUIPanel.SetActive(true);
                GameOverText.GetComponent<Text>().text = "You Lost\nTreasure remaining: " + Treasure.ToString();
                break;
            case GAME_STATE.WON:
                GUIPanel.SetActive(true);
                GameOverText.GetComponent<Text>().text = "You won!\nHeroes defeated: " + HeroesDestroyed + "/4";
                break;
            case GAME_STATE.RUNNING:
                GUIPanel.SetActive(false);
                break;
        }
    }

    internal void AddTreasure(int amount)
    {
        Treasure += amount;
    }
}
