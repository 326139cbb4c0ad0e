/*
 * Sound effects and a global sound switch. One instance registers itself as the static instance in
 * Awake. PlaySingle maps each SingleType to a clip played as a one-shot on source. SoundSwitch
 * flips the listener volume between 0 and 1 and saves it as AudioVolume.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour
{
    public AudioSource source;
    public AudioSource source_putin;
    public enum SingleType
    {
        MENU_CLICK,
        GAMEOVER,
        FIGURE_PUT,
        CRISTAL_SELL,
        ROTATE,
        GIFT_OPEN,
        GROWUP,
        LINE_EXPL,
        JINGLE
    }

    public List<AudioClip> list_explosion_clips;
    public AudioClip figure_put_clip;
    public AudioClip cristal_sell_clip;
    public AudioClip gameover_clip;
    public AudioClip menu_clip;
    public AudioClip rotate_clip;

    public AudioClip gift_growup;
    public AudioClip gift_window_open;
    public AudioClip jingle;

    public static SoundController instance;

    /// <summary>
    /// Returns null until an instance has run Awake; with several instances, the last one to wake
    /// wins.
    /// </summary>
    public static SoundController GetInstance()
    {
        return instance;
    }
    
    void Awake()
    {
        instance = this;
    }
    
    public void PlaySingle(SingleType _type)
    {
        if (_type == SingleType.GROWUP)
        {
            source.PlayOneShot(gift_growup);
        }
        else if (_type == SingleType.GIFT_OPEN)
        {
            source.PlayOneShot(gift_window_open);
        }
		else if (_type == SingleType.MENU_CLICK) {
			// Menu clicks reuse the figure-put clip at 0.15 volume scale, the same as FIGURE_PUT.
			source.PlayOneShot(figure_put_clip,0.15f);
		}
        else if (_type == SingleType.GAMEOVER)
        {
            source.PlayOneShot(gameover_clip);
        }
        else if (_type == SingleType.FIGURE_PUT)
        {
            source.PlayOneShot(figure_put_clip,0.15f);
        }
        else if (_type == SingleType.CRISTAL_SELL)
        {
            source.PlayOneShot(cristal_sell_clip);
        }
        else if (_type == SingleType.ROTATE)
        {
            source.PlayOneShot(rotate_clip);
        }
        else if (_type == SingleType.LINE_EXPL)
        {
            // Random.Range with int bounds excludes the maximum, so the index runs from 0 to
            // Count-1; the list must hold at least one clip.
            source.PlayOneShot(list_explosion_clips[Random.Range(0, list_explosion_clips.Count)]);
        }
        else if (_type == SingleType.JINGLE)
        {
            source.PlayOneShot(jingle);
        }
    }

	public void SoundSwitch()
	{
		// Exactly 1 counts as on; any other level is reset to full volume.
		if (AudioListener.volume == 1)
		{
			AudioListener.volume = 0;            
			PlayerPrefs.SetFloat("AudioVolume",0);
		}
		else
		{
			AudioListener.volume = 1;            
			PlayerPrefs.SetFloat("AudioVolume",1);
		}
	}
}
