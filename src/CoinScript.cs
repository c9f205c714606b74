/*
 * Animates a collectible coin: it spins while IsRotate is set, and once collected it spins faster,
 * shrinks and hides itself. Collection happens in OnTriggerEnter, which plays the parent's
 * collision animation and the grab sound and then marks the coin collided. A Timer passed in
 * through SetTimer expires a coin that was never collected, hiding the coin and its parent and
 * raising isDestroyMe.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public delegate void OnClickEvent(int q);
    
    public event OnClickEvent Coin_Tick;

    private Timer coinDestroyTimer;
    public bool isDestroyMe;
    int coinLaneType;
    float rotationSpeed;
    bool collided;
    public bool IsRotate;
    AudioClip sound_coinGrab;

    void Start()
    {
        isDestroyMe = false;
        rotationSpeed = 2;
        collided = false;

        sound_coinGrab = (AudioClip)Resources.Load("Sounds/CoinGrab", typeof(AudioClip));

        // Adds the AudioSource that the audio property plays from.
        gameObject.AddComponent(typeof(AudioSource));
    }
    public void SetTimer(Timer time)
    {
        time.reset();
        coinDestroyTimer = time;
    }
    public Timer GetTimer()
    {
        return this.coinDestroyTimer;
    }

    public int GetLaneType()
    {
        return this.coinLaneType;
    }

    public void SetLaneType(int t)
    {
        this.coinLaneType = t;
    }

    /// <summary>
    /// Only the first call has an effect, so later calls can neither clear the collision nor repeat
    /// it.
    /// </summary>
    public void SetCollided(bool v)
    {
        if (!IsCollided())
        {
            collided = v;
            rotationSpeed = 7;

            if (v && PlayerPrefs.GetInt("sound") == 1)
            {
                audio.Play();
            }
        }
    }

    public bool IsCollided()
    {
        return collided;
    }


    void Update()
    {
        if (IsRotate)
        {
            transform.Rotate(0, rotationSpeed, 0);
        }

        // A rotationSpeed of 7 occurs only after collection, so it doubles as the shrink flag.
        // Shrinking by 0.009 per frame takes a unit-scale coin to zero in about 112 frames, after
        // which the coin is deactivated.
        if (transform.localScale.x > 0 && rotationSpeed == 7)
        {
            transform.localScale = new Vector3(transform.localScale.x - 0.009f, transform.localScale.y - 0.009f, transform.localScale.z - 0.009f);
        }
        else if (transform.localScale.x < 0)
        {
            transform.gameObject.SetActive(false);
        }
        
        if (!IsCollided() && coinDestroyTimer && coinDestroyTimer.Toggle())
        {
            isDestroyMe = true;
            transform.gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
    }
    
    void ToggleDestroy(int t)
    {
        isDestroyMe = true;
    }

    void OnTriggerEnter(Collider collider)
    {
        if (!IsCollided())
        {
            transform.parent.animation.Play("CoinCollisionAnimation");
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                audio.PlayOneShot(sound_coinGrab);
            }
            SetCollided(true);
        }
    }

}
