/*
 * Stores music and effects volumes in PlayerPrefs under keys from IdBuilder.Build and pushes them
 * to exposed parameters of the same name on the master AudioMixer. Muting reuses the same key: a
 * stored -80 means muted and any other value means audible, so mute state and volume are one
 * stored value.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Cyvizo.Sound {
    public class SoundManager : MonoBehaviour {
        public static SoundManager Instance;
        public AudioMixer master;

        public float MusicVolume
        {
            // A missing key reads as 0, which GetMuteValue also treats as audible.
            get
            {
                string id = IdBuilder.Build("MusicVolume");

                if (PlayerPrefs.HasKey(id))
                {
                    return PlayerPrefs.GetFloat(id);
                }
                return 0;
            }
            set
            {
                string id = IdBuilder.Build("MusicVolume");

                master.SetFloat("MusicVolume", value);
                PlayerPrefs.SetFloat(id, value);
            }
        }

        public float FxVolume
        {
            get
            {
                string id = IdBuilder.Build("FxVolume");

                if (PlayerPrefs.HasKey(id))
                {
                    return PlayerPrefs.GetFloat(id);
                }
                return 0;
            }
            set
            {
                string id = IdBuilder.Build("FxVolume");
                master.SetFloat("FxVolume", value);
                PlayerPrefs.SetFloat(id, value);
            }
        }

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject);
            }

            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            // Each self-assignment runs the setter, so the stored values reach the mixer at
            // startup.
            MusicVolume = MusicVolume;
            FxVolume = FxVolume;
        }

        /// <summary>
        /// Takes the raw parameter name: the mixer is addressed by it and PlayerPrefs by its built
        /// key. The value flips, so a stored 0 becomes -80 and a stored -80 becomes 0, which means
        /// unmuting resets that volume to 0.
        /// </summary>
        public void SwitchMute(string ID)
        {
            string id = IdBuilder.Build(ID);
            bool audible = GetMuteValue(id);

            float value = 0;
            if (audible)
            {
                value = -80;
            }

            PlayerPrefs.SetFloat(id, value);
            master.SetFloat(ID, value);
        }

        /// <summary>
        /// Expects an already built key, unlike SwitchMute, and returns true when audible.
        /// </summary>
        public bool GetMuteValue(string ID)
        {
            float value = 0;
            if (PlayerPrefs.HasKey(ID))
            {
                value = PlayerPrefs.GetFloat(ID);
            }
            return value != -80;
        }
    }
}
