using UnityEngine;

public class Sphere : MonoBehaviour
{
    public AudioClip sound;
    /// <summary>
    /// Any trigger entry plays the pickup sound and destroys the coin 0.3 s later. Until then it
    /// still carries its tag and is counted as remaining.
    /// </summary>
    void OnTriggerEnter()
    {
		
        audio.PlayOneShot(sound);
        Destroy(gameObject, 0.3f);
    }

    void OnTriggerStay()
    {
    }

    void OnTriggerExit()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins 50 degrees per second around world up, independent of the coin's own tilt.
        transform.Rotate(Vector3.up * Time.deltaTime *50, Space.World);
    }
}
