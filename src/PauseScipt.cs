/*
 * Pauses and resumes play: pausing flags the manager, stops the level timer, shows the pause
 * dialog, sets Time.timeScale to 0 and pauses the current vehicle, and resuming undoes each step.
 * The private gamePaused flag guards both entry points, so repeated calls change nothing.
 */
using UnityEngine;

public class PauseScipt : MonoBehaviour {


    public GameObject pauseDialouge;
    public GamePlayManager gamePlayManager;
    public LevelTime levelTime;
    public VehicalManager vmgr;
    /// <summary>
    /// Starts false, so the first PauseButtonAction call pauses.
    /// </summary>
    private bool gamePaused;


    void Start () {
		
	}
	
	
	void Update () {
		
	}



    public void PauseGame() {

        if (!gamePaused)
        {
            pauseGame();
        }
    }


    public void ResumeGame() {

        if (gamePaused)
        {
            resumeGame();
        }
    }







    /// <summary>
    /// Toggles between paused and running on each call.
    /// </summary>
    public void PauseButtonAction(GameObject obj) {

        if (!gamePaused)
        {          
            pauseGame();
        }
        else
        {

            resumeGame();
        
        }
    }




    void pauseGame() {
        gamePlayManager.gameIsPaued = true;
        levelTime.timeEnabled = false;
        showPauseDialouge();
        // A time scale of 0 makes Time.deltaTime zero, halting time-scaled movement and physics
        // until resumeGame restores it to 1.
        Time.timeScale = 0;
        gamePaused = true;
        vmgr.PauseCurrentVehical();
    }


    void resumeGame() {
        pauseDialouge.SetActive(false);
        Time.timeScale = 1;
        gamePaused = false;
        levelTime.timeEnabled = true;
        gamePlayManager.gameIsPaued = false;
        vmgr.resumeCurrentVehical();
    }


    void showPauseDialouge()
    {
        pauseDialouge.SetActive(true);
    }


    void OnDisable()
    {

    }










}
