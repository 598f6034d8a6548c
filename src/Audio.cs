/*
 * Keeps one persistent sound player that plays music, dialogue, clicks, vehicle, crowd and
 * menu-character sounds on separate AudioSources, each gated by a stored "Audio" preference. Awake
 * defaults the preference to on, Start maps it to the listener volume and keeps the first instance
 * across scene loads. Every play method swaps the clip and plays it only while the preference is
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Audio : MonoBehaviour
{
    public static Audio instance;
    public AudioSource MenuGamePlay;
    public AudioSource Conversation;
    public AudioSource ButtonClick;
    public AudioSource VehicleSound;
	public AudioSource PublicScreaming;
	public AudioSource MenuPlayerExpressions;

	public AudioClip Menu;
    public AudioClip GamePlay;
    public AudioClip ButtonClip;
    public AudioClip PublicScreamingClip;
	public AudioClip CameraPosChangeClip;
	public AudioClip PlayerScreaming;
	public AudioClip PlayerSafe;
	public AudioClip GlassBrake;
	public AudioClip[]AllVehicleClips;
    public AudioClip[]ConvoClips;
	public AudioClip[] MenuPlayerClips;

    private void Awake()
    {
        // Runs before Start, so the preference read there exists; a first launch defaults to sound
        // on.
        if (!PlayerPrefs.HasKey("Audio"))
        {
            PlayerPrefs.SetInt("Audio", 1);
        }
    }
    void Start()
    {
        // Stored values other than 0 or 1 leave the listener volume unchanged.
        if (PlayerPrefs.GetInt("Audio") == 0)
		{
			AudioListener.volume = 0;
		}
		if (PlayerPrefs.GetInt("Audio") == 1)
		{
			AudioListener.volume= 1;
		}

        // instance is set in Start rather than Awake, so it stays null until the first Start runs;
        // later copies, such as one in a reloaded scene, destroy themselves.
        if (instance == null)
        {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
        }
        else
        {
			Destroy(this.gameObject);
        }        
    }

	public void Expression(int N)
	{
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			// N indexes the clip array directly, so an index outside MenuPlayerClips throws; the
			// same holds for ConvoClips and AllVehicleClips below.
			MenuPlayerExpressions.clip=MenuPlayerClips[N];
			MenuPlayerExpressions.Play();
		}
	}


	public void PublicScreamingCall(AudioClip Aud)
    {
		Debug.Log ("PublicScreamingCall");
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			PublicScreaming.clip=Aud;
			PublicScreaming.Play();
		} 
    }


    public void BGMusic(AudioClip Aud)
    {		
		Debug.Log ("BGMusic");
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			// Playing a new clip restarts this source, so switching from menu to gameplay music
			// replaces the current track.
			MenuGamePlay.clip = Aud;
	        MenuGamePlay.Play();
		} 
    }

    public void OnButtonClick(AudioClip Audi)
    {
        Debug.Log("OnButtonClick");
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			ButtonClick.clip = Audi;
			ButtonClick.Play();
		}
    }

	public void ConversationPlay(int N)
    {
        Debug.Log("ConversationPlay=" + N);
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			Conversation.clip = ConvoClips[N];
			Conversation.Play();
		}
    }

    public void VehicleSoundPlay(int N)
    {
		Debug.Log("VehicleSoundPlay=" + N);
		if (PlayerPrefs.GetInt("Audio")==1)
		{
			VehicleSound.clip = AllVehicleClips[N];
	        VehicleSound.Play();
		}
    }
}
