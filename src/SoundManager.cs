using UnityEngine;

/// <summary>
/// Plays musics[0] on loop. The static StopLoop and ResumeLoop reach the instance set in Start.
/// </summary>
public class SoundManager : MonoBehaviour 
{
	//sounds have to be added here
	public AudioClip[] musics;
	private AudioSource musicAudioSource;
  
	public AudioClip[] sounds;
  
  	//to find music element
  	private static SoundManager instance;
  
  	/*
    FAQ :
      Where's the PlaySound method :
        because we want to be able to play sound while changing level (which destroy all gameObjects)
    */
    
    public static void StopLoop(){
      // Does nothing before Start has set the instance.
      if (instance == null) return;
      instance.musicAudioSource.Stop();
    }
    
    public static void ResumeLoop(){
      if (instance == null) return;
      instance.musicAudioSource.Play();
    }
	
  	void Start(){
      instance = this;
    }
	
	void Awake () 
	{
     
	}

	void Initialize(){
      // The AudioSource exists only after Initialize, so the loop controls also depend on it
      // having run.
      musicAudioSource = gameObject.AddComponent<AudioSource>();
      musicAudioSource.loop = true;
      musicAudioSource.playOnAwake = false;
      if (musics.Length>0){
        musicAudioSource.clip = musics[0];
        musicAudioSource.Play();
      }
      SendMessage("ComponentInitialized");
    }
	
	void Update () 
	{
		
	}
}
