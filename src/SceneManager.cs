/*
 * Switches between the main menu, level selection and gameplay screens by toggling their root
 * objects, and rebuilds gameplay on demand. Start shows the main menu and hooks the pause and
 * game-over dialog events, so a reset rebuilds the scene and their menu actions return to the main
 * menu or to level selection.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

    public GameObject MainMenu, LevelSelection, GamePlay;
    public Object GamePlayObject;
    public GameObject PlowTruck, OilTanker;
    public Environment env;

    // Use this for initialization
    void Start () {
        LoadMainMenu ();
        PauseDialouge.resetGameEvent += resetGameScene;
        PauseDialouge.MainMenuEvent += LoadMainMenu;
        GameOverDialouge.resetGameEvent += resetGameScene;
        GameOverDialouge.MainMenuEvent += LoadLevelSelection;

    }
	
    // Update is called once per frame
    void Update () {

    }

    public void resetGameScene()
    {
        // Destroying and re-instantiating from GamePlayObject makes each restart begin from the
        // template's state; then level 1 enables PlowTruck and level 2 OilTanker.
        Destroy(GamePlay);
        GamePlay = Instantiate(GamePlayObject) as GameObject;
        env.SetEnvoinmentAccordingToLevel();
         
        GamePlay.SetActive(true);
        if (PlayerPrefs.GetInt("level") == 1)
        {
            PlowTruck.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("level") == 2)
        {
            OilTanker.SetActive(true);
        }
    }

    public void LoadMainMenu()
    {
        MainMenu.SetActive (true);
        LevelSelection.SetActive (false);
        GamePlay.SetActive (false);
    }

    public void LoadLevelSelection()
    {
        MainMenu.SetActive (false);
        LevelSelection.SetActive (true);
        GamePlay.SetActive (false);
    }

    public void LoadGamePlay()
    {
        MainMenu.SetActive (false);
        LevelSelection.SetActive (false);
        resetGameScene();
    }

    
}
