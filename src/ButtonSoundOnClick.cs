/*
 * Plays one clip, without looping, whenever a pointer is pressed down on this object, using an
 * AudioSource that Start adds to the same GameObject.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;

public class ButtonSoundOnClick : MonoBehaviour,IPointerDownHandler
{
	public AudioClip click;
	private AudioSource source;
	
	void Start () 
	{  
		source = gameObject.AddComponent<AudioSource>();
		SoundSetting.AdditionSoundAudio (source);
		source.clip = click;
		source.loop = false;
	}

	#region IPointerDownHandler implementation

	public void OnPointerDown (PointerEventData eventData)
	{
		source.Play();
	}

	#endregion
}
