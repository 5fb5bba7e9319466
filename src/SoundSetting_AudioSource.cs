/*
 * Registers AudioSources with SoundSetting, as music or as sound with a time-freeze mute flag,
 * depending on isMusicList. The items list is registered once in Start; when autoDetectSelfChild
 * is set, Update also registers AudioSources on direct children that appear later.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundSetting_AudioSource : MonoBehaviour
{
    public bool isMusicList = false;

    [Header("Special Detech Self Child Item")]
    public bool autoDetectSelfChild = false;

    public bool muteInTimeFreeze = true;

    public List<AudioSource> items = new List<AudioSource>();

    [SerializeField] private List<Transform> childTransforms = new List<Transform>();

    private void Reset()
    {
        // Reset runs when the component is added or reset in the editor; passing true includes
        // inactive children, and the object itself is also included, appended after any existing
        // entries.
        AudioSource[] allChildList = gameObject.GetComponentsInChildren<AudioSource>(true);
        items.AddRange(allChildList);
    }

    private void Start()
    {
        AddToTargetList(items);
    }

    private void Update()
    {
        DetectSelfChildAudioSource();
    }

    public void DetectSelfChildAudioSource()
    {
        // Scanning runs only when the recorded count differs from the current child count; each
        // new child is recorded even without an AudioSource, so it is not checked again.
        if (autoDetectSelfChild && childTransforms.Count != transform.childCount)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform t = transform.GetChild(i);
                if (!childTransforms.Contains(t))
                {
                    childTransforms.Add(t);
                    AudioSource source = t.GetComponent<AudioSource>();
                    if (source != null)
                    {
                        AddToTargetList(source);
                    }
                }
            }
        }
    }

    private void AddToTargetList(AudioSource audio)
    {
        if (isMusicList)
        {
            SoundSetting.AdditionMusicAudio(audio);
        }
        else
        {
            SoundSetting.AdditionSoundAudio(audio, muteInTimeFreeze);
        }
    }

    private void AddToTargetList(List<AudioSource> audios)
    {
        if (isMusicList)
        {
            SoundSetting.AdditionMusicAudio(audios);
        }
        else
        {
            SoundSetting.AdditionSoundAudio(audios, muteInTimeFreeze);
        }
    }
}
