/*
 * Creates an AudioSource at start and, if a clip is set, loops it as background sound after a
 * short delay.
 */
using UnityEngine;

public class BusSoundController : MonoBehaviour
{
    [HideInInspector]
    public AudioSource BgSource;
    public AudioClip BgSourceClip;

    void Start()
    {
        InitSounds();
    }

    #region SoundsInit

    private void InitSounds()
    {
        BgSource = gameObject.AddComponent<AudioSource>();

        if (BgSourceClip)
        {
            BgSource.clip = BgSourceClip;
            BgSource.loop = true;
            BgSource.playOnAwake = false;
            // Invoke finds PlayBgSounds by name, so renaming that method stops playback.
            Invoke("PlayBgSounds", 0.1f);

        }
    }

    private void PlayBgSounds()
    {
        BgSource.Play();
    }
    #endregion

}
