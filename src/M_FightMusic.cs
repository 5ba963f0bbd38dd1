using UnityEngine;

/// <summary>
/// 音乐: the battle music, in place of the main music until the battle ends.
/// </summary>
public class M_FightMusic : M_FightSound {

	public override void play() {
		SceneConfig.instance().StopMainAudio();
		if (SceneConfig.instance().PlayMusic) {
			Audio.Play();
		}
	}

	public void stop() {
		Audio.Stop();
	}
}
