/*
 * Moves an enemy back and forth along a list of waypoints, turning to face each next one, and
 * casts a 5-unit ray along its facing every physics step. If the ray hits an object tagged Player,
 * Die fires the FoundHim animation trigger, freezes time and shows the death panel. Start resets
 * the patrol to the first point, hides the panel and restores normal time scale.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int PointCount;
    public Vector2[] points;
    public float speed;
    int direction;
    int currentPoint;

    public Animator _EnemyAnim;
    public GameObject youDiedPanel;

    void Start()
    {
        currentPoint = 0;
        direction = 1;

        youDiedPanel.SetActive(false);
        // Global setting so rays that start inside a collider, such as this enemy's own, do not
        // report it.
        Physics2D.queriesStartInColliders = false;
        Time.timeScale = 1;
    }

    private void FixedUpdate()
    {
        float distance = 5;
        if (Vector2.Distance(transform.position, points[currentPoint]) < 0.1f)
        {
            // Steps the index and reverses at either end: with three points the index runs 0, 1,
            // 2, 1, 0, 1.
            currentPoint += direction;
            if (currentPoint == points.Length - 1 || currentPoint == 0)
            {
                direction *= -1;
            }

            transform.eulerAngles = new Vector3(0, 0,  Mathf.Atan2(points[currentPoint].y - transform.position.y, points[currentPoint].x - transform.position.x) * Mathf.Rad2Deg);
        }

        transform.position = Vector2.MoveTowards(transform.position, points[currentPoint], Time.deltaTime * speed);

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, distance);
        if (hit.collider != null)
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if(hit.collider.CompareTag("Player"))
            {
                Die();
            }
        }
        else
        {
            Debug.DrawLine(transform.position, transform.position + transform.right * distance, Color.green);
        }
    }
    internal static Vector3 GetVectorFromAngle(float angle)
    {
        float angleRad = angle * (Mathf.PI / 180f);
        return new Vector3(Mathf.Cos(angleRad), Mathf.Sin(angleRad));
    }
    void Die()
    {
        _EnemyAnim.SetTrigger("FoundHim");
        Time.timeScale = 0;
        youDiedPanel.SetActive(true);
    }
}
