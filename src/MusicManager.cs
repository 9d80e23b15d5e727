/*
 * Plays the game's sounds. Each one-shot method plays its clip through the shared sound source, so
 * several clips can overlap. The item-3 loop, the item-4 loop and the background music each have
 * their own source, which is started and stopped on its own. SetVolumeBackground sets the
 * background volume and starts the music again only when isPlay is true.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public static MusicManager Instance;
	public AudioSource sound;
	public AudioSource it3Loop;
	public AudioSource it4Loop;
	public AudioSource background;
	public AudioClip playerJump;
	public AudioClip playerDeath;
	public AudioClip playerGun;
	public AudioClip it5Gun;
	public AudioClip itemStart;
	public AudioClip itemStop;
	public AudioClip coin;
	public AudioClip instantRevival;
	public AudioClip hightScore;

	void Awake(){
		Instance = this;
	}

	public void PlayerJump(){
		sound.PlayOneShot (playerJump);
	}
	public void PlayerDeath(){
		sound.PlayOneShot (playerDeath);
	}
	public void PlayerGun(){
		sound.PlayOneShot (playerGun);
	}
	public void It5Gun(){
		sound.PlayOneShot (it5Gun);
	}
	public void ItemStart(){
		sound.PlayOneShot (itemStart);
	}
	public void ItemStop(){
		sound.PlayOneShot (itemStop);
	}
	public void Coin(){
		sound.PlayOneShot (coin);
	}
	public void InstantRevival(){
		sound.PlayOneShot (instantRevival);
	}
	public void HightScore(){
		sound.PlayOneShot (hightScore);
	}

	public void It3LoopStart(){
		it3Loop.Play ();
	}
	public void It3LoopStop(){
		it3Loop.Stop ();
	}
	public void It4LoopStart(){
		it4Loop.Play ();
	}
	public void It4LoopStop(){
		it4Loop.Stop ();
	}

	public void SetVolumeBackground(float volume, bool isPlay){
		background.volume = volume;
		if (isPlay) {
			background.Play ();
		}
	}
}
