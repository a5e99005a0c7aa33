/*
 * Plays random clips back to back: Start takes the first AudioSource found in the scene, and
 * Update starts another random clip whenever playback stops.
 */
using UnityEngine;

public class Soud_Controler : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] clips;  

    void Start()
    {
        audioSource = FindObjectOfType<AudioSource>();
        audioSource.clip = GetRandomClip();
        audioSource.loop = false;
    }

    AudioClip GetRandomClip()
    {
        return clips[Random.Range(0, clips.Length)];
    }

    void Update()
    {
        if (!audioSource.isPlaying)
        {
          
            audioSource.clip = GetRandomClip();
            audioSource.Play();
        }
     }
}
