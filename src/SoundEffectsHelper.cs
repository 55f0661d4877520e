/*
 * Shared sound player: Awake stores itself in Instance, and the Make methods play one-shot clips
 * at its position. OnGUI draws a mute button that toggles the static Mute and applies it to this
 * object's AudioSource.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour {

	public static SoundEffectsHelper Instance = null;
	public AudioClip goalSound;
	public AudioClip kickSound;
	public AudioClip endwhistleSound;
	public Texture MuteTexture;
	public Texture SoundTexture;
	private Texture showTexture;
	private AudioSource bgSound;
	public static bool Mute;
	public GUISkin customSkin;

	//SoundEffectsHelper のインスタンスを 1 つだけ作成して、
	//音の作成に責任を持たせます
	//後々、ミュートするオプションとか追加する場合も、
	//オーディオリスナーから AudioSource オブジェクトにアクセスする代わりに
	//ここに簡単にオプションを追加できます
	void Awake () {
		if (Instance != null)
		{
			// A second instance only logs an error; the next line still replaces Instance with the
			// newer one.
			Debug.LogError ("Multiple instances of SoundEffectsHelper!");
		}
		
		Instance = this;
		bgSound = GetComponent<AudioSource>();
	}

	public void MakeGoalSound()
	{
		MakeSound(goalSound);
	}
	
	public void MakeKickSound()
	{
		MakeSound(kickSound);
	}

	public void MakeEndWhistleSound()
	{
		MakeSound(endwhistleSound);
	}

	// 指定されたオーディオクリップのインスタンスを作成して、
	// それを再生して終わったら破棄します
	private void MakeSound(AudioClip originalClip)
	{
		// AudioSource.PlayClipAtPoint を使用すると
		//音を作成して再生した後に終了する一時 GameObject を作成してくれます
		AudioSource.PlayClipAtPoint (originalClip, transform.position);
	}

	void OnGUI(){
		//カスタムスキン
		GUI.skin = customSkin;

		if(GUI.Button(new Rect(5,5,Screen.width/10,Screen.height/5.0f),showTexture)){
		if(Mute==true){
			Mute=false;
		}else{
			Mute=true;
		}
		}

		//ミュートだったらミュートテクスチャー
		//違ったらサウンドテクスチャー
		if(Mute){
			// Because Mute is static, the setting carries over to helpers in later scenes;
			// showTexture stays null until the first OnGUI pass sets it.
			bgSound.mute=true;
			Mute=true;
			showTexture=MuteTexture;
		}else{
			bgSound.mute=false;
			Mute=false;
			showTexture=SoundTexture;
		}
	}
}
