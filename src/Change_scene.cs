/*
 * Loads the scene with build index Scene_num when an object tagged Player enters this trigger
 * collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Change_scene : MonoBehaviour
{
    public int Scene_num;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(Scene_num);
        }
    }
}
