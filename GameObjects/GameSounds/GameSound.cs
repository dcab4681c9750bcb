using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using GameObjects.GameManager;


namespace GameObjects.GameSounds
{
    public class GameSound
    {
        #region fields
        public Dictionary<String, String> ActualSoundName = new Dictionary<String, String>();

        /// <summary>
        /// Loaded effects, keyed by asset name, so each is loaded once through PlaySound.
        /// </summary>
        public static Dictionary<String, SoundEffect> soundEffects = new Dictionary<String, SoundEffect>();

        /// <summary>
        /// Estimated end time of each sound, start time plus Duration. Playing state is judged from
        /// these times, not from the audio itself. Entries are never removed.
        /// </summary>
        public static Dictionary<string, DateTime> soundEffectsStops = new Dictionary<string,DateTime>();

        public static Song song;
        #endregion fields

        #region methods

        /// <summary>
        /// This is a public static method that allows a background
        /// song to be played by using the MediaPlayer.  This needs
        /// a Song object which as part of the Microsoft.Xna.Framework.Media
        /// framework.
        /// </summary>
        /// <param name="musicName"></param>
        public static void StopAllSoundAndPlaySong(String musicName)
        {
            StopAllSoundAndPlaySong(musicName, false);
        }


        /// <summary>
        /// This method stops all background music from playing and lets
        /// the passed in song play.  Will loop continously if the repeat
        /// parameter is passed in as true.
        /// </summary>
        /// <param name="musicName"></param>
        /// <param name="repeat"></param>
        public static void StopAllSoundAndPlaySong(String musicName, bool repeat)
        {
            // The old song is stopped before the new one is loaded and started.
            StopSong();
            song = SharedValues.ContentManager.Load<Song>(musicName);
            MediaPlayer.Play(song);
            MediaPlayer.IsRepeating = repeat;
        }


        /// <summary>
        /// Play the passed sound once
        /// </summary>
        /// <param name="soundName"></param>
        public static void PlaySound(String soundName)
        {
            PlaySound( soundName, false, false); 
        }

        public static void PlaySound(String soundName, bool onlyIfNoSoundsPlaying, bool onlyIfThisSoundNotPlaying)
        {
            // Loads and caches on first use. Caching happens even when the checks below skip
            // playback.
            if (soundEffects.ContainsKey(soundName) == false)
            {
                SoundEffect s = SharedValues.ContentManager.Load<SoundEffect>(soundName);
                s.CreateInstance();
                soundEffects.Add(soundName, s);
            }

            if (onlyIfNoSoundsPlaying && GameSound.IsAnySoundEffectPlaying())
            {
                return;
            }
            else if (onlyIfThisSoundNotPlaying && GameSound.IsSoundEffectPlaying(soundName))
            {
                return;
            }

           
            // Plays without keeping a handle, so copies of the same sound can overlap when
            // onlyIfThisSoundNotPlaying is false.
            soundEffects[soundName].Play(); 
            
            
            if (soundEffectsStops.ContainsKey(soundName))
            {
                // Only the latest play is tracked. An earlier overlapping copy is forgotten, and
                // the end time moves later.
                soundEffectsStops[soundName] = DateTime.Now.Add(soundEffects[soundName].Duration);   
            }
            else
            {
                soundEffectsStops.Add(soundName, DateTime.Now.Add(soundEffects[soundName].Duration));
            }


        }

        /// <summary>
        /// This is a public static method that allows a background
        /// song to be played by using the MediaPlayer.  This needs
        /// a Song object which as part of the Microsoft.Xna.Framework.Media
        /// framework.
        /// </summary>
        /// <param name="musicName"></param>
        public static void StopAllSoundAndPlaySongRepeat(String musicName)
        {
            StopAllSoundAndPlaySong(musicName, true);
        }

        /// <summary>
        /// Check to see if a sound effect if playing
        /// </summary>
        /// <returns></returns>
        public static bool IsSoundEffectPlaying(string soundName)
        {
            // Uses the wall clock, so a clock change skews the result. Only sounds started by
            // PlaySound are known here.
            if (soundEffectsStops.Keys.Contains(soundName)
                && soundEffectsStops[soundName] > DateTime.Now)
            { return true; }
            return false;
        }


        /// <summary>
        /// Check to see if any sound effect if playing
        /// </summary>
        /// <returns></returns>
        public static bool IsAnySoundEffectPlaying()
        {
            // Past end times stay in the dictionary and just fail the time check.
            foreach (String key in soundEffectsStops.Keys)
            {
                if (soundEffectsStops.Keys.Contains(key)
                    && soundEffectsStops[key] > DateTime.Now)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// This is a public static method that stops the background
        /// music being played by the MediaPlayer.
        /// </summary>
        public static void StopSong()
        {
            MediaPlayer.Stop();
        }


        /// <summary>
        /// Unlike PlaySound, nothing is cached in soundEffects and no end time is recorded, so
        /// IsAnySoundEffectPlaying never sees these sounds.
        /// </summary>
        public void PlayNow(string soundName)
        {
            SoundEffect s = SharedValues.ContentManager.Load<SoundEffect>(soundName);
            // played as one that MonoGame releases when it ends
            s.Play();
            
        }
        #endregion methods
    }
}
