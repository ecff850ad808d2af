/*
 * Plays clips by array index through its AudioSource, using a static instance that is set in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundsController : MonoBehaviour {
	public static SoundsController instance;
	public AudioClip[] clips;
	private AudioSource aud;
	// Use this for initialization
	void Start () {
		instance = this;
		aud = GetComponent<AudioSource>();
	}
	
	public void Play(int pos){
		aud.PlayOneShot(clips[pos]);
	}

}
