using UnityEngine;

/// <summary>
/// 声效: one sound effect; "play" starts it after Delay (when sound effects are on) and removes it
/// after it has played.
/// </summary>
public class M_FightSound : ModelBase {

	public float Delay = 0f;

	protected AudioSource Audio;

	public void add(string _clip) {
		Audio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		Audio.clip = SceneConfig.instance().LoadAudioClip(_clip);
	}

	public virtual void play() {
		if (SceneConfig.instance().PlaySoundEffect) {
			Invoke("start", Delay);
		}
		Invoke("end", Delay + 2f);
	}

	private void start() {
		Audio.Play();
	}

	private void end() {
		Destroy(gameObject);
	}
}
