/*
 * Plays the scene's music on one AudioSource and indexed clips on four others. Each call sets that
 * source's clip and starts it after a delay in whole seconds. Start plays tracks[sceneTrack] on a
 * loop, and obj points at the instance that woke last.
 */
using UnityEngine;

/// <summary>
/// The sound player: music on its own source, clips on the others. The scene's music starts when
/// the scene starts.
/// </summary>
public class RAudPlayer : MonoBehaviour {

	public static RAudPlayer obj;

	public AudioSource music;
	public AudioSource source;
	public AudioSource source3;
	public AudioSource source4;
	public AudioSource source5;

	public AudioClip[] tracks;
	public AudioClip[] clips;
	public int sceneTrack;

	void Awake () {
		obj = this;
	}

	void Start () {
		PlayBgM(true, sceneTrack);
	}

	public void StopBgM () {
		music.Stop();
	}

	public void PlayBgM (bool loop, int track) {
		music.loop = loop;
		Play(music, tracks[track], 0);
	}

	/// <summary>
	/// A new clip replaces whatever this source was playing.
	/// </summary>
	public void PlayClip (int clip, int delay = 0) {
		Play(source, clips[clip], delay);
	}

	public void PlaySource3Clip (int clip, int delay, string label) {
		print("PlaySource3Clip" + label);
		Play(source3, clips[clip], delay);
	}

	public void PlaySource4Clip (int clip, int delay) {
		Play(source4, clips[clip], delay);
	}

	public void PlaySource5Clip (int clip, int delay) {
		Play(source5, clips[clip], delay);
	}

	void Play (AudioSource src, AudioClip clip, int delay) {
		src.clip = clip;
		src.PlayDelayed(delay);
	}
}
