    /*
     * A persistent player singleton that keeps the score across levels. Touching an IPickup calls
     * its Collect, which calls AddScore back for score items. AddScore adds the points, plays a
     * coin effect and sound, and passes the total to the current scene's score display.
     */
    using UnityEngine;


public class PlayerScript : MonoBehaviour
{
    public static PlayerScript Instance { get; private set; }

    private int score = 0;
    private PlayerHealth playerHealth;
    private ScoreDisplayer scoreDisplayer;
    [SerializeField] private GameObject coinParticles;


    [SerializeField] private AudioClip coinSound;
    [SerializeField][Range(0f, 1f)] private float coinVolume = 0.5f;

    private void Awake()
    {
        // Only the first player survives scene loads. A duplicate in a later scene destroys
        // itself, so the score carries over.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        playerHealth = GetComponent<PlayerHealth>();
        // Found here for the first level; AddScore looks again once a scene load removed it.
        scoreDisplayer = FindObjectOfType<ScoreDisplayer>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.TryGetComponent(out IPickup pickup))
        {
            pickup.Collect(this);
        }
    }

    public void AddScore(int amount)
    {
        score = score + amount;

        if (coinParticles != null)
        {
            // The spawned particle object is destroyed after one second.
            Destroy(Instantiate(coinParticles, transform.position, Quaternion.identity), 1f);
        }
        if (coinSound != null)
        {
            // The sound plays at the camera's position so the listener hears it at the given
            // volume.
            AudioSource.PlayClipAtPoint(coinSound, Camera.main.transform.position, coinVolume);
        }

        // The display of an earlier scene compares equal to null once destroyed, which ?. misses.
        if (scoreDisplayer == null)
            scoreDisplayer = FindObjectOfType<ScoreDisplayer>();
        scoreDisplayer?.UpdateScore(score);
    }
    public int GetScore()
    {
        return score;
    }
}
