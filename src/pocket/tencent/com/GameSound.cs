/*
 * Plays sound effects and background music, using one lazily created AudioSource per file path on
 * a scene object named AudioRootObject. Initialize must run first: it finds that object, creates
 * the four path-keyed maps and applies the saved Music and Sound settings. Play preloads a missing
 * clip through AssetManager or a streaming-asset coroutine, then picks a playback mode; pause,
 * resume, stop and mute calls work on the same maps. Sound muting blocks playback and stops
 * sources, music muting only silences them, and tutorial state lowers the two background tracks.
 */
using UnityEngine;
using System.Collections.Generic;

namespace pocket.tencent.com
{
    public sealed class GameSound
    {
        public const float GameMusicVolume = 0.2f;
        public const float HomeMusicVolume = 0.6f;
        /// <summary>
        /// Tutorial levels are the normal levels scaled by 0.6, so 0.2 becomes 0.12 and 0.6 becomes
        /// 0.36.
        /// </summary>
        public const float GameMusicVolumeTutorial = 0.2f * 0.6f;
        public const float HomeMusicVolumeTutorial = 0.6f * 0.6f;

        private GameObject _audioRootObject = null;

        /// <summary>
        /// Each map pair is keyed by the file path exactly as callers pass it, so one clip
        /// requested under two spellings gets two entries and two AudioSource components.
        /// </summary>
        private Dictionary<string, AudioSource> _soundAudioSourceMap;
        private Dictionary<string, AudioClip> _soundAudioClipMap;
        private Dictionary<string, AudioSource> _musicAudioSourceMap;
        private Dictionary<string, AudioClip> _musicAudioClipMap;

        /// <summary>
        /// Set in Initialize. It decides whether PreLoadSoundFile loads through AssetManager or,
        /// for non-mp3 files, reads packaged streaming assets.
        /// </summary>
        private LoadSoundType _eLoadSoundType;

        /// <summary>
        /// Music muting keeps sources playing with AudioSource.mute set, so tracks keep advancing
        /// while silent.
        /// </summary>
        private bool _isMusicMuted = false;

        /// <summary>
        /// Sound muting makes Play return at once and stops every sound source, so nothing resumes
        /// when the flag is cleared.
        /// </summary>
        private bool _isSoundMuted = false;

        // 构造
        private GameSound() { }

        /// <summary>
        /// Created when the class is first used; Initialize must still be called before any map is
        /// touched.
        /// </summary>
        private static readonly GameSound instance = new GameSound();

        public static GameSound Instance
        {
            get { return instance; }
        }

        public void Initialize(LoadSoundType eType = LoadSoundType.TYPE_RESOURCES)
        {
            _eLoadSoundType = eType;
            // The root object doubles as the initialized marker. If the find fails it stays null,
            // so a later Initialize call retries the lookup.
            if (_audioRootObject == null)
            {
                _audioRootObject = GameObject.Find("AudioRootObject");
                if (_audioRootObject != null)
                {
                    // The maps are created only here and only when the root object is found, so
                    // other methods called earlier find them null.
                    _soundAudioSourceMap = new Dictionary<string, AudioSource>();
                    _soundAudioClipMap = new Dictionary<string, AudioClip>();
                    _musicAudioSourceMap = new Dictionary<string, AudioSource>();
                    _musicAudioClipMap = new Dictionary<string, AudioClip>();
                }
                else
                {
                    Log.D(ELogTag.SoundPlay, "Initialization failed. Can't find the 'AudioRootObject'");
                }

                // A saved value of -1 means muted, and any other value unmutes that channel.
                int nMusic = GameSetting.LoadIntData("Music");
                int nSound = GameSetting.LoadIntData("Sound");
                if (nMusic == -1)
                {
                    MuteAllMusics();
                }
                else
                {
                    UnmuteAllMusics();
                }
                if (nSound == -1)
                {
                    MuteAllSounds();
                }
                else
                {
                    UnmuteAllSounds();
                }
            }
            else
            {
                Log.D(ELogTag.SoundPlay, "Gamesound has initialized. DO NOT initialize twice");
            }

        }

        // 预加载
        public void PreLoadSoundFile(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            // Chooses the map pair for the channel; any type other than Type_Sound uses the music
            // maps.
            Dictionary<string, AudioClip> pDicClip = null;
            Dictionary<string, AudioSource> pDicSource = null;
            if (sdType == SoundType.Type_Sound)
            {
                pDicClip = _soundAudioClipMap;
                pDicSource = _soundAudioSourceMap;
            }
            else
            {
                pDicClip = _musicAudioClipMap;
                pDicSource = _musicAudioSourceMap;
            }

            // A path that already holds a clip is skipped, which keeps repeated Play calls from
            // reloading it.
            if (pDicClip.ContainsKey(filePath))
            {
                Log.D(ELogTag.SoundPlay, "GameSound::preLoadSoundFile - Skip Preload：Sound Loaded: " + filePath);
                return;
            }

            // Derives the asset name by dropping the extension and then the folders:
            // "Sounds/GameMusic.mp3" becomes "Sounds/GameMusic" and then "GameMusic". A path
            // without a dot or slash passes through unchanged at that step.
            int pos = filePath.LastIndexOf('.');

            string nameWithoutSurfix = filePath;
            if (pos >= 0)
            {
                nameWithoutSurfix = filePath.Substring(0, pos);
            }

            pos = nameWithoutSurfix.LastIndexOf('/');
            string assetName = nameWithoutSurfix;
            if (pos >= 0)
            {
                assetName = nameWithoutSurfix.Substring(pos + 1);
            }
            if (_eLoadSoundType == LoadSoundType.TYPE_RESOURCES)
            {
                // AssetManager looks up the bare asset name, while the maps keep the full path as
                // key.
                Asset pAsset = AssetManager.GetInstance().LoadAsset(assetName, eAssetType.Audio);
                if (pAsset == null || pAsset.Value == null)
                {
                    Log.D(ELogTag.SoundPlay, "GameSound::preLoadSoundFile - Load Asset failed. Can't find the: " + filePath);
                    return;
                }
                Object asset = pAsset.Value;
                if (asset == null)
                {
                    Log.D(ELogTag.SoundPlay, "GameSound::preLoadSoundFile - Load Sound failed. Can't find the: " + filePath);
                }
                else
                {
                    pDicClip[filePath] = (AudioClip)asset;
                }
            }
            else if (_eLoadSoundType == LoadSoundType.TYPE_STREAMINGASSET)
            {
                // In streaming mode only .mp3 files go through AssetManager; other extensions are
                // read from the package by a coroutine.
                if (filePath.EndsWith(".mp3"))
                {
                    Asset pAsset = AssetManager.GetInstance().LoadAsset(assetName, eAssetType.Audio);
                    if (pAsset == null || pAsset.Value == null)
                    {
                        Log.D(ELogTag.SoundPlay, "GameSound::preLoadSoundFile - Load Asset failed. Can't find the: " + filePath);
                        return;
                    }
                    Object asset = pAsset.Value;
                    if (asset == null)
                    {
                        Log.D(ELogTag.SoundPlay, "GameSound::preLoadSoundFile - Load SteamAsset Sound failed. Can't find the '" + filePath + "'");
                    }
                    else
                    {
                        pDicClip[filePath] = (AudioClip)asset;
                    }
                }
                else
                {
                    // The coroutine stores its clip later, so a Play made right after this finds
                    // no clip and returns silently; later calls find it.
                    CoroutineManager.Instance.StartCoroutine(DownStreamingAssetVoice(string.Empty, filePath, sdType));
                }
            }

            // A source is added even while the clip is still loading, but not after a failed
            // AssetManager load, because those branches return earlier.
            if (!pDicSource.ContainsKey(filePath))
            {
                pDicSource[filePath] = _audioRootObject.AddComponent<AudioSource>();
            }
        }

        private System.Collections.IEnumerator DownStreamingAssetVoice(string flodername, string audioname, SoundType sdType = SoundType.Type_Sound)
        {
            // Builds a jar:file URL into the Android package's assets folder for WWW to read.
            string filePath = "jar:file://" + Application.dataPath + "!/assets/" + flodername + "/";
            filePath += audioname;
            WWW www = new WWW(filePath);
            // Yielding the WWW object suspends the coroutine until the download finishes.
            yield return www;

            if (www.error != null)
            {
                Debug.Log(www.error);
            }

            AudioClip myaudioclip = www.audioClip;
            if (sdType == SoundType.Type_Sound)
            {
                // The key is folder name plus audio name, which equals the PreLoadSoundFile key
                // because that caller passes an empty folder name.
                _soundAudioClipMap[flodername + audioname] = myaudioclip;
            }
            else if (sdType == SoundType.Type_Music)
            {
                _musicAudioClipMap[flodername + audioname] = myaudioclip;
            }
        }

        // 播放音乐
        public void Play(string filePath, float volume = 1.0f, bool isLoop = false, SoundType sdType = SoundType.Type_Sound, bool isSingle = false, bool checkPlaying = false)
        {
            // Muted sounds return before any loading. Muted music still loads and starts, and is
            // silenced at the end.
            if(sdType == SoundType.Type_Sound && _isSoundMuted)
            {
                return;
            }

            if (sdType == SoundType.Type_Music)
            {
                // Sets the two background tracks to tutorial or normal volume before this call's
                // own volume is applied.
                ProcessTutorialMusicsVolume();
            }

            Dictionary<string, AudioSource> pDicSource = null;
            Dictionary<string, AudioClip> pDicClip = null;

            if (sdType == SoundType.Type_Sound)
            {
                pDicSource = _soundAudioSourceMap;
                pDicClip = _soundAudioClipMap;
            }
            else
            {
                pDicSource = _musicAudioSourceMap;
                pDicClip = _musicAudioClipMap;
            }

            // A missing source or clip triggers a preload. The second check returns when the clip
            // is still absent, as during a streaming coroutine or after a failed load.
            if (!pDicSource.ContainsKey(filePath) || !pDicClip.ContainsKey(filePath))
            {
                PreLoadSoundFile(filePath, sdType);
            }

            if (!pDicSource.ContainsKey(filePath) || !pDicClip.ContainsKey(filePath))
            {
                return;
            }

            pDicSource[filePath].volume = volume;
            // Modes are checked in the order loop, single, checkPlaying, default. Loop assigns the
            // clip and restarts the source from the beginning on each call.
            if (isLoop)
            {
                pDicSource[filePath].clip = pDicClip[filePath];
                pDicSource[filePath].loop = true;
                pDicSource[filePath].Play();
                Log.D(ELogTag.SoundPlay, "isLoop Play filePath:" + filePath);
            }
            else if (isSingle)
            {
                // Single mode plays only while the source is idle, so repeated calls during
                // playback are ignored.
                if (pDicSource.ContainsKey(filePath) && !pDicSource[filePath].isPlaying)
                {
                    pDicSource[filePath].clip = pDicClip[filePath];
                    pDicSource[filePath].loop = false;
                    pDicSource[filePath].Play();
                    Log.D(ELogTag.SoundPlay, "isSingle Play filePath:" + filePath);
                }
            }
            else if (checkPlaying)
            {
                if (pDicSource.ContainsKey(filePath) && !pDicSource[filePath].isPlaying)
                {
                    // checkPlaying fires a one-shot only while isPlaying is false; the default
                    // branch below layers a new one-shot over any still sounding.
                    pDicSource[filePath].PlayOneShot(pDicClip[filePath], volume);
                    Log.D(ELogTag.SoundPlay, "isPlaying Play filePath:" + filePath);
                }
            }
            else if (pDicSource.ContainsKey(filePath))
            {
                pDicSource[filePath].PlayOneShot(pDicClip[filePath], volume);
                Log.D(ELogTag.SoundPlay, "Play filePath:" + filePath);
            }

            // The mute flag is applied on each music play, so a newly created source follows the
            // current music mute setting.
            if (sdType == SoundType.Type_Music)
            {
                if (_isMusicMuted)
                {
                    pDicSource[filePath].mute = true;
                }
                else
                {
                    pDicSource[filePath].mute = false;
                }
            }
        }

        public bool IsPlaying(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> pDicSource = null;
            if (sdType == SoundType.Type_Sound)
            {
                pDicSource = _soundAudioSourceMap;
            }
            else
            {
                pDicSource = _musicAudioSourceMap;
            }

            // An unknown path reports false rather than throwing.
            return pDicSource.ContainsKey(filePath) && pDicSource[filePath].isPlaying;
        }

        public void SetVolume(string filePath, float volume, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> pDicSource = null;
            if (sdType == SoundType.Type_Sound)
            {
                pDicSource = _soundAudioSourceMap;
            }
            else
            {
                pDicSource = _musicAudioSourceMap;
            }

            if (pDicSource.ContainsKey(filePath))
            {
                // Volume changes only for sources already created; an unknown path is ignored.
                pDicSource[filePath].volume = volume;
            }
        }

        // 暂停音乐
        public void Pause(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> pDicSource = null;
            if (sdType == SoundType.Type_Sound)
            {
                pDicSource = _soundAudioSourceMap;
            }
            else
            {
                pDicSource = _musicAudioSourceMap;
            }

            if (pDicSource.ContainsKey(filePath))
            {
                pDicSource[filePath].Pause();
            }
        }

        // 暂停所有音乐
        public void PauseAllSound()
        {
            // Idle sources are skipped here; ResumeAllSound later unpauses every source that is
            // not playing.
            foreach (KeyValuePair<string, AudioSource> kvp in _soundAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                if (pSource.isPlaying)
                {
                    pSource.Pause();
                }
            }
        }

        public void PauseAllMusic()
        {
            foreach (KeyValuePair<string, AudioSource> kvp in _musicAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                if (pSource.isPlaying)
                {
                    pSource.Pause();
                }
            }
        }

        public void PauseAll()
        {
            PauseAllSound();
            PauseAllMusic();
        }

        // 恢复音乐
        public void ResumeSound(string filePath)
        {
            // Play restarts the source's assigned clip. One-shot playback never assigns one, so a
            // path played only in the default or checkPlaying mode may have nothing to restart.
            if (_soundAudioSourceMap.ContainsKey(filePath))
            {
                _soundAudioSourceMap[filePath].Play();
            }
        }

        // 恢复音乐
        public void ResumeMusic(string filePath)
        {
            if (_musicAudioSourceMap.ContainsKey(filePath))
            {
                _musicAudioSourceMap[filePath].Play();
            }
        }
        // 恢复播放所有的音乐文件
        public void ResumeAllSound()
        {
            foreach (KeyValuePair<string, AudioSource> kvp in _soundAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                // Only sources that are not playing are unpaused, so sources paused by
                // PauseAllSound continue from where they stopped.
                if (!pSource.isPlaying)
                {
                    pSource.UnPause();
                }
            }
        }

        public void ResumeAllMusic()
        {
            // Same rule as ResumeAllSound, applied to the music sources.
            foreach (KeyValuePair<string, AudioSource> kvp in _musicAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                if (!pSource.isPlaying)
                {
                    pSource.UnPause();
                }
            }
        }

        // 设置静音
        public void MuteAllSounds()
        {
            _isSoundMuted = true;

            // Sounds are stopped outright, unlike music, which is only muted.
            foreach (KeyValuePair<string, AudioSource> kvp in _soundAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                pSource.Stop();
            }
        }

        public void MuteAllMusics()
        {
            _isMusicMuted = true;

            foreach (KeyValuePair<string, AudioSource> kvp in _musicAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                pSource.mute = true;
            }
        }

        // 取消静音
        public void UnmuteAllSounds()
        {
            // Clears the flag only; sources stopped by MuteAllSounds stay stopped until the next
            // Play.
            _isSoundMuted = false;
        }

        public void UnmuteAllMusics()
        {
            _isMusicMuted = false;

            foreach (KeyValuePair<string, AudioSource> kvp in _musicAudioSourceMap)
            {
                AudioSource pSource = kvp.Value;
                pSource.mute = false;
            }
        }

        // 停止音乐，可控制是否释放资源
        public void StopSound(string filePath, bool isReleaseSource = false)
        {
            if (_soundAudioSourceMap != null)
            {
                // The null check covers entries set to null. Release removes the clip entry and
                // destroys only the AudioSource component, leaving the root object in place.
                if (_soundAudioSourceMap.ContainsKey(filePath) && _soundAudioSourceMap[filePath] != null)
                {
                    _soundAudioSourceMap[filePath].Stop();
                    if (isReleaseSource == true)
                    {
                        _soundAudioClipMap[filePath] = null;
                        _soundAudioClipMap.Remove(filePath);

                        GameObject.Destroy(_soundAudioSourceMap[filePath]);
                        _soundAudioSourceMap[filePath] = null;
                        _soundAudioSourceMap.Remove(filePath);
                    }
                }
            }
        }

        // 停止音乐，可控制是否释放资源
        public void StopMusic(string filePath, bool isReleaseSource = false)
        {
            if (_musicAudioSourceMap != null)
            {
                if (_musicAudioSourceMap.ContainsKey(filePath) && _musicAudioSourceMap[filePath] != null)
                {
                    _musicAudioSourceMap[filePath].Stop();
                    if (isReleaseSource == true)
                    {
                        _musicAudioClipMap[filePath] = null;
                        _musicAudioClipMap.Remove(filePath);

                        GameObject.Destroy(_musicAudioSourceMap[filePath]);
                        _musicAudioSourceMap[filePath] = null;
                        _musicAudioSourceMap.Remove(filePath);
                    }
                }
            }
        }

        // 停止所有
        public void StopAllSounds(bool isReleaseAllSource = false)
        {
            if (_soundAudioSourceMap != null && _soundAudioSourceMap.Count > 0)
            {
                foreach (KeyValuePair<string, AudioSource> kvp in _soundAudioSourceMap)
                {
                    string sourceFileName = kvp.Key;
                    // Reading through the key returns the same source as kvp.Value.
                    AudioSource pAudiosource = _soundAudioSourceMap[sourceFileName];
                    if (pAudiosource != null)
                    {
                        pAudiosource.Stop();
                        if (isReleaseAllSource == true)
                        {
                            _soundAudioClipMap[sourceFileName] = null;
                            _soundAudioClipMap.Remove(sourceFileName);
                            // Removing from the clip map inside the loop is allowed because the
                            // loop enumerates the source map. The source map must not change until
                            // the loop ends, hence the Clear after it.
                            GameObject.Destroy(pAudiosource);
                        }
                    }
                }

                if (isReleaseAllSource == true)
                {
                    // Clearing after the loop also drops clip entries whose path had no source.
                    _soundAudioClipMap.Clear();
                    _soundAudioSourceMap.Clear();
                }
            }
        }

        // 停止所有
        public void StopAllMusics(bool isReleaseAllSource = false)
        {
            if (_musicAudioSourceMap != null && _musicAudioSourceMap.Count > 0)
            {
                foreach (KeyValuePair<string, AudioSource> kvp in _musicAudioSourceMap)
                {
                    string sourceFileName = kvp.Key;
                    AudioSource pAudiosource = _musicAudioSourceMap[sourceFileName];
                    if (pAudiosource != null)
                    {
                        pAudiosource.Stop();
                        if (isReleaseAllSource == true)
                        {
                            _musicAudioClipMap[sourceFileName] = null;
                            _musicAudioClipMap.Remove(sourceFileName);
                            GameObject.Destroy(pAudiosource);
                        }
                    }
                }

                if (isReleaseAllSource == true)
                {
                    _musicAudioClipMap.Clear();
                    _musicAudioSourceMap.Clear();
                }
            }
        }

        /// <summary>
        /// Targets two fixed keys, so it changes nothing unless music was played under exactly
        /// those paths. Reset restores 0.2 and 0.6; otherwise 0.12 and 0.36 are set.
        /// </summary>
        private void SetTutorialMusicsVolume(bool bReset = false)
        {
            if (bReset)
            {
                SetVolume("BlackJackBg", GameMusicVolume, SoundType.Type_Music);
                SetVolume("Sounds/GameMusic", HomeMusicVolume, SoundType.Type_Music);
            }
            else
            {
                SetVolume("BlackJackBg", GameMusicVolumeTutorial, SoundType.Type_Music);
                SetVolume("Sounds/GameMusic", HomeMusicVolumeTutorial, SoundType.Type_Music);
            }
        }

        public void ProcessTutorialMusicsVolume()
        {
            // Either the tutorial introduction or a guided game counts as tutorial state.
            if (TutorialManager.GetInstance().IsTutorialIntroductionAndQuestion 
                || TutorialSystem.GetInstance().IsGuideGame)
            {
                SetTutorialMusicsVolume();
            }
            else
            {
                SetTutorialMusicsVolume(true);
            }
        }

        // 析构
        public void Destroy()
        {
            // Releasing first drops the map references so Resources.UnloadUnusedAssets can free
            // the clips. The maps stay usable afterwards, since they are cleared, not set to null.
            StopAllSounds(true);
            StopAllMusics(true);

            Resources.UnloadUnusedAssets();
        }
    }

}
