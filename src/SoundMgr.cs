/*
 * Background music and the looping gun sound play through AudioSources added in Awake, using only
 * the clip taken from a prefab's AudioSource. Effects instead instantiate the whole prefab through
 * Create. Vibration runs only when TableMgr.vibration is exactly 1.
 */
using UnityEngine;
using System.Collections;

// 사운드 매니저: list 의 사운드 프리팹(AudioSource + SoundCtl)을 번호로 재생한다.
// 배경음은 TableMgr.bgm, 효과음은 TableMgr.soundEffect 설정을 따른다.
public class SoundMgr : ResourceManager<SoundMgr>
{
	public int bgmLoby = 0;		// 로비 배경음 번호
	public int bgmIngame = 1;	// 게임 배경음 번호

	private AudioSource bgm;
	private AudioSource gun;
	private AudioSource boosterUp;

	void Awake()
	{
		bgm = gameObject.AddComponent<AudioSource>();
		bgm.loop = true;
		gun = gameObject.AddComponent<AudioSource>();
		gun.loop = true;
		boosterUp = gameObject.AddComponent<AudioSource>();
		boosterUp.loop = true;
	}

	private AudioClip GetClip(int idx)
	{
		// Returns null for an index outside Objects, a path that did not load, or a prefab without
		// an AudioSource.
		if (idx < 0 || idx >= Objects.Length)
			return null;

		if (Objects[idx] == null)
			LoadObject(idx);

		GameObject obj = Objects[idx] as GameObject;
		if (obj == null || obj.GetComponent<AudioSource>() == null)
			return null;

		return obj.GetComponent<AudioSource>().clip;
	}

	private void PlayBGM(int idx)
	{
		if (TableMgr.bgm == 0)
			return;

		AudioClip clip = GetClip(idx);
		// Calling PlaySoundBGMLobby again while the lobby music plays keeps it going instead of
		// restarting it from the start.
		if (bgm.isPlaying && bgm.clip == clip)
			return;

		bgm.clip = clip;
		bgm.Play();
	}

	public void PlaySoundBGMLobby()
	{
		PlayBGM(bgmLoby);
	}

	public void PlaySoundBGMIngame()
	{
		PlayBGM(bgmIngame);
	}

	public void StopSoundBGMLobby()
	{
		bgm.Stop();
	}

	// 한 번 재생하고 SoundCtl 이 지운다
	public void PlaySoundEff(int idx)
	{
		if (TableMgr.soundEffect == 0)
			return;

		GameObject obj = Create(idx, transform.position, Quaternion.identity);
		if (obj == null)
			return;

		AudioSource source = obj.GetComponent<AudioSource>();
		// Volume is read from NGUI's sound setting at each play, so a changed setting applies to
		// the next effect or gun sound.
		source.volume = NGUITools.soundVolume;
		source.Play();
	}

	public void PlaySoundGun(int idx)
	{
		if (TableMgr.soundEffect == 0)
			return;

		// gun loops, so the clip repeats until StopSoundGun is called.
		gun.clip = GetClip(idx);
		gun.volume = NGUITools.soundVolume;
		gun.Play();
	}

	public void StopSoundGun()
	{
		gun.Stop();
	}

	public void StopSoundBoosterUp()
	{
		boosterUp.Stop();
	}

	public void Vibrate()
	{
		if (TableMgr.vibration == 1)
			Handheld.Vibrate();
	}
}
