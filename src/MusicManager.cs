/*
 * Plays background music on a single AudioSource, either by cutting straight to one of the fixed
 * clips in the music array or by fading out before switching. The music array needs at least seven
 * clips, because the named area methods use indices 0 to 6. The area methods stop, swap the clip
 * and play at full volume at once, while the coroutines fade out over frames first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioSource objetMusic;
    public AudioClip[] music;
    public AudioClip currentClip;

    // Start is called before the first frame update
    void Start()
    {
        Route1Et2();
    } 

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Skips the switch when the requested clip has the same name as the current one. Otherwise it
    /// lowers the volume by 0.0009 every frame until it reaches 0.1; from full volume that takes
    /// about (1 - 0.1) / 0.0009 = 1000 frames. Then it swaps to the new clip at full volume. This
    /// is a coroutine and has to be run with StartCoroutine.
    /// </summary>
    public IEnumerator ChangeMusic(AudioClip currentClipIn)
    {
        if (this.currentClip == null || currentClipIn.name != this.currentClip.name)
        {
            this.currentClip = currentClipIn;
            while (objetMusic.volume > 0.1)
            {
                objetMusic.volume -= 0.0009f;
                yield return null;
            }
            objetMusic.Stop();
            objetMusic.clip = currentClipIn;
            objetMusic.volume = 1;
            objetMusic.Play();
        }
    }   
    
    /// <summary>
    /// Uses the same fade as ChangeMusic, then clears the clip and currentClip, so a later
    /// ChangeMusic call always switches, even to the previous track.
    /// </summary>
    public IEnumerator NoMusicTransfert()
    {
        while (objetMusic.volume > 0.1)
        {
            objetMusic.volume -= 0.0009f;
            yield return null;
        }
        objetMusic.Stop();
        objetMusic.clip = null;
        currentClip = null;
    }

    public void noMusic()
    {
        StartCoroutine(NoMusicTransfert());
    }

    /// <summary>
    /// Area tracks cut in at once with no fade, and none of them updates currentClip.
    /// </summary>
    public void Route1Et2()
    {
        objetMusic.Stop();
        objetMusic.clip = music[0];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void ForetJade()
    {
        objetMusic.Stop();
        objetMusic.clip = music[1];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void MontSelenite()
    {
        objetMusic.Stop();
        objetMusic.clip = music[2];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void Route4()
    {
        objetMusic.Stop();
        objetMusic.clip = music[3];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void Route24Et25()
    {
        objetMusic.Stop();
        objetMusic.clip = music[4];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void Chenal()
    {
        objetMusic.Stop();
        objetMusic.clip = music[5];
        objetMusic.volume = 1;
        objetMusic.Play();
    }

    public void RouteVictoire()
    {
        objetMusic.Stop();
        objetMusic.clip = music[6];
        objetMusic.volume = 1;
        objetMusic.Play();
    }
}
