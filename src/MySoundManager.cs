/*
 * Each public method passes one of the six clips to PlaySound. PlaySound plays it with PlayOneShot
 * on this object's AudioSource, so sounds can overlap. RequireComponent makes sure that
 * AudioSource exists.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class MySoundManager : MonoBehaviour {

	public AudioClip ClickSound;
	public AudioClip LetterAddSound;
	public AudioClip LetterRemoveSound;
	public AudioClip WrongAnswerSound;
	public AudioClip ShowLetterHintSound;
	public AudioClip RemoveLetterHintSound;

	public void PlaySoundClick(){
		PlaySound(ClickSound);
	}

	public void PlaySoundLetterAdd(){
		PlaySound(LetterAddSound);
	}

	public void PlaySoundLetterRemove(){
		PlaySound(LetterRemoveSound);
	}

	public void PlaySoundWrongAnswer(){
		PlaySound(WrongAnswerSound);
	}

	public void PlaySoundShowLetterHint(){
		PlaySound(ShowLetterHintSound);
	}

	public void PlaySoundRemoveLetterHint(){
		PlaySound(RemoveLetterHintSound);
	}

	private void PlaySound(AudioClip clip){
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
