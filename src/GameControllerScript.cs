/*
 * Runs the round clock and the score. Update counts timer_count down each frame and shows whole
 * seconds, while other scripts call AddPoints and AddPcsCount to update the score texts. When the
 * clock reaches zero, ActiveCortina hides the pc and estante objects and plays the cortina
 * animation, and RestartGame reloads the first scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{
    public Text timer;
    public float timer_count = 30;
    public Text points;
    public Animator Timer_Text_Anim;
    public GameObject cortina;
    public Animator cortina_anim;
    public Text total_points_text;
    public Text total_pcs_used_text;
    public int total_points = 0;
    public int total_pcs_used = 0;
    public GameObject pc;
    public GameObject estante;
    public int seconds;
    // Start is called before the first frame update
    void Start()
    {
        points.text = "0 Pontos";

    }

    // Update is called once per frame
    void Update()
    {
        timer_count -= Time.deltaTime;
        // The cast truncates toward zero, so starting from 30 the first frame shows 29, and
        // seconds becomes 0 once less than one second is left.
        seconds = (int)(timer_count % 60);
        timer.text = seconds.ToString();
        if (seconds <= 5)
        {
            // This trigger fires on every frame of the last five seconds, not just once.
            Timer_Text_Anim.SetTrigger("countdown");
        }
        if (seconds <= 0)
        {
            // Runs once: switching the script off stops the timer and the triggers.
            ActiveCortina();
            enabled = false;
        }
    }

    public void AddPoints(int points_update)
    {
        // points_update may be negative because SlotScript passes -3, so the total can drop below
        // zero.
        total_points += points_update;
        total_points_text.text = total_points.ToString();
        this.points.text = total_points + " Pontos";
    }
    public void AddPcsCount(int pcs_update )
    {
        total_pcs_used += pcs_update;
        total_pcs_used_text.text = total_pcs_used.ToString();

    }

    public void ActiveCortina()
    {
        pc.SetActive(false);
        estante.SetActive(false);
        cortina_anim.SetTrigger("activate");
    }
    public void RestartGame()
    {
        SceneManager.LoadScene(0);
    }
}
