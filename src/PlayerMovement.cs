/*
 * Drives the player from keyboard and mouse. Each physics step it turns the player toward the
 * cursor, moves it forward and back on the vertical axis and sideways on the horizontal axis, and
 * sets the walk animation. Escape toggles a pause menu that stops time. The public methods load
 * scenes by build index for menu buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    Vector3 mousePos; 
    public float maxSpeedY;
    public float maxSpeedX;
    public float sprintSpeed;
    public float speedX;
    public float speedY;


    bool isPaused;
    public GameObject pauseMenu;

    Animator _playerAnim;

    private void Awake()
    {
        pauseMenu.SetActive(false);
    }
    void Start()
    {
        // Get animator
        _playerAnim = GetComponentInChildren<Animator>();
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isPaused) Pause();
            else UnPause();
        }
    }
    void FixedUpdate()
    {
        speedY = Input.GetAxis("Vertical") * maxSpeedY * Time.deltaTime;
        speedX = Input.GetAxis("Horizontal") *-maxSpeedX * Time.deltaTime;
        // Animation
        if(Mathf.Abs(speedX) > 0 || Mathf.Abs(speedY) > 0)
        _playerAnim.SetBool("isWalking", true);
        else _playerAnim.SetBool("isWalking", false);
        // Faces the cursor relative to screen centre: with the mouse d pixels right of centre,
        // Atan2(-d, 0) is -90 degrees, negated to 90, minus 90 gives 0, so transform.right points
        // at it.
        transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(Screen.width / 2 - Input.mousePosition.x, Screen.height / 2 - Input.mousePosition.y) * Mathf.Rad2Deg -90);
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // Sprint scales only the forward and back speed, not sideways movement.
            speedY *= sprintSpeed;
        }
        transform.position += transform.right * speedY + transform.up * speedX;
    }
    public void Pause()
    {
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        isPaused = true;
    }
    public void UnPause()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        isPaused = false;
    }
    public void Quit()
    {
        Application.Quit();
        Debug.Log("Quitting");
    }
    public void BackToMenu()
    {
        SceneManager.LoadScene(0);
    }
    public void Restart1Level()
    {
        SceneManager.LoadScene(1);
    }
    public void Restart2Levle()
    {
        SceneManager.LoadScene(2);
    }
    public void Restart3Level()
    {
        SceneManager.LoadScene(3);
    }
    public void Restart4Level()
    {
        SceneManager.LoadScene(4);
    }
}
