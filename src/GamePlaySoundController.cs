/*
 * Builds the game-play sound set at start: InitSounds adds nine AudioSource components to this
 * GameObject, one per inspector clip, and stores each in a public field hidden from the inspector.
 */
using UnityEngine;
public class GamePlaySoundController : MonoBehaviour
{
		[HideInInspector] public AudioSource hitSource;
		public AudioClip hitSourceClip;

		[HideInInspector] public AudioSource CrossSource;
		public AudioClip CrossSourceClip;

		[HideInInspector] public AudioSource HornSource;
		public AudioClip HornClip;

		[HideInInspector] public AudioSource acSource;
		public AudioClip acClip;

		[HideInInspector] public AudioSource indicatorSource;
		public AudioClip indicatorClip;


		[HideInInspector] public AudioSource wiperSource;
		public AudioClip wiperClip;

		[HideInInspector] public AudioSource BgSource;
		public AudioClip BgSourceClip;

		[HideInInspector] public AudioSource SimpleTrainMSource;
		public AudioClip SimpleTrainMSourceClip;

		[HideInInspector] public AudioSource BulletTrainMSource;
		public AudioClip BulletTrainMSourceClip;

		void Start ()
		{
				InitSounds ();
		}

		/// <summary>
		/// Each call adds a fresh set of sources; Start calls it once, and calling it again would
		/// leave the earlier set attached.
		/// </summary>
		private void InitSounds ()
		{
				//AudioSource SimpleTrainMSource
				SimpleTrainMSource = gameObject.AddComponent<AudioSource> ();
				// The two train sources loop and are set not to play on awake.
				SimpleTrainMSource.clip = SimpleTrainMSourceClip;
				SimpleTrainMSource.loop = true;
				SimpleTrainMSource.playOnAwake = false;

				//AudioSource BulletTrainMSource
				BulletTrainMSource = gameObject.AddComponent<AudioSource> ();
				BulletTrainMSource.clip = BulletTrainMSourceClip;
				BulletTrainMSource.loop = true;
				BulletTrainMSource.playOnAwake = false;

				//AudioSource BgSource
				BgSource = gameObject.AddComponent<AudioSource> ();
				// BgSource is added even when no clip is assigned; its clip and loop settings are
				// applied only when BgSourceClip is set.
				if (BgSourceClip) {
						BgSource.clip = BgSourceClip;
						BgSource.loop = true;
						BgSource.playOnAwake = false;
				}

				//AudioSource hitSource
				hitSource = gameObject.AddComponent<AudioSource> ();
				// Hit, cross and horn keep the default loop of false, while the ac, indicator and
				// wiper sources below loop.
				hitSource.clip = hitSourceClip;				

				//AudioSource CrossSource
				CrossSource = gameObject.AddComponent<AudioSource> ();
				CrossSource.clip = CrossSourceClip;				
				
				
				//AudioSource HornSource
				HornSource = gameObject.AddComponent<AudioSource> ();
				HornSource.clip = HornClip;

				//AudioSource acSource
				acSource = gameObject.AddComponent<AudioSource> ();
				acSource.clip = acClip;
				acSource.loop = true;

				//AudioSource indicatorSource
				indicatorSource = gameObject.AddComponent<AudioSource> ();
				indicatorSource.clip = indicatorClip;
				indicatorSource.loop = true;

				//AudioSource wiperSource
				wiperSource = gameObject.AddComponent<AudioSource> ();
				wiperSource.clip = wiperClip;
				wiperSource.loop = true;
		}
}
