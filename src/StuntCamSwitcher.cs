/*
 * Switches to a slow-motion stunt camera while the motorcycle is both high and fast. Each frame it
 * reads the controller's speed and the y position of its transform. When both exceed their
 * thresholds, it activates cam2 and lowers Time.timeScale; otherwise it restores cam1 and a time
 * scale of 1.
 */
using UnityEngine;

public class StuntCamSwitcher : MonoBehaviour
{
    public GameObject cam1;
    public GameObject cam2;
    public float speed;
    public float height;
    public float camChangeHeight = 5f;
    public float camChangeSpeed = 5f;
    public float timeScaleValue = 0.5f;
    private RMCRealisticMotorcycleController rmcc;

    private void Start()
    {
        this.rmcc = base.gameObject.GetComponent<RMCRealisticMotorcycleController>();
    }

    private void Update()
    {
        // A time scale of 0 means the game is paused; leave it and the cameras until it resumes.
        if (Time.timeScale == 0f)
        {
            return;
        }
        this.speed = this.rmcc.Speed;
        this.height = this.rmcc.transform.position.y;
        // Example with the defaults: height 6 and speed 7 both exceed 5, giving cam2 at time scale
        // 0.5. A height of 4 gives cam1 at time scale 1.
        if ((this.height > this.camChangeHeight) && (this.speed > this.camChangeSpeed))
        {
            this.cam1.SetActive(false);
            this.cam2.SetActive(true);
            Time.timeScale = this.timeScaleValue;
        }
        else
        {
            this.cam1.SetActive(true);
            this.cam2.SetActive(false);
            Time.timeScale = 1f;
        }
    }
}
