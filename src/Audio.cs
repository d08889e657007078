/*
 * Keeps one set of game sounds alive across scenes, with separate switches for the music loop and
 * for the effects. Start copies each source's volume into jacinaZvuka, where index 0 is Loop01 and
 * indices 1 to 21 are the effects. SoundOff and FXOff refresh that copy before muting, and SoundOn
 * and FXOn write it back. The Play methods either ignore a call while the clip is still playing or
 * restart it from its beginning.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public AudioSource Loop01, BtnClick, Skok, dupliSkok01, dupliSkok02, doskok, Coin01, showPopup, hidePopup, GameOver, FruitDrop, poison, falling, brakGround1, brakGround2, brakGround3
	, destroyGround, newHighScore, run1, run2, bomba2, lavez;

	private bool   bSoundOn = true;			// ukupan zvuk On/Off
	private bool   bFXOn = true;			// zvucni efekti On/Off
	/// <summary>
	/// Saved volumes, one slot per source. The slot order differs from the field order (dupliSkok02
	/// sits at 8), so Start, FXOn and FXOff must all use the same indices.
	/// </summary>
	private float[] jacinaZvuka = new float[22];
	private static Audio instance;

	/// <summary>
	/// Setting either property to its current value still calls the matching method. The Off
	/// methods then return early, but the On methods write the saved volumes back again.
	/// </summary>
	public bool SoundEnabled { get { return bSoundOn; } set { if (value) SoundOn (); else SoundOff (); } }
	public bool FXEnabled { get { return bFXOn; } set { if (value) FXOn (); else FXOff (); } }

	void Awake(){
	
		// A second copy, from a scene that is loaded again, removes itself.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Start must run before SoundOn or FXOn; until then the array holds zeros, and those calls
	/// would mute the sources.
	/// </summary>
	void Start(){
	
		jacinaZvuka [0] = Loop01.volume;
		jacinaZvuka [1] = dupliSkok01.volume;
		jacinaZvuka [2] = Coin01.volume;
		jacinaZvuka [3] = showPopup.volume;
		jacinaZvuka [4] = GameOver.volume;
		jacinaZvuka [5] = FruitDrop.volume;
		jacinaZvuka [6] = Skok.volume;
		jacinaZvuka [7] = BtnClick.volume;
		jacinaZvuka [8] = dupliSkok02.volume;
		jacinaZvuka [9] = doskok.volume;
		jacinaZvuka [10] = poison.volume;
		jacinaZvuka [11] = falling.volume;
		jacinaZvuka [12] = hidePopup.volume;
		jacinaZvuka [13] = brakGround1.volume;
		jacinaZvuka [14] = brakGround2.volume;
		jacinaZvuka [15] = brakGround3.volume;
		jacinaZvuka [16] = destroyGround.volume;
		jacinaZvuka [17] = newHighScore.volume;
		jacinaZvuka [18] = run1.volume;
		jacinaZvuka [19] = run2.volume;
		jacinaZvuka [20] = bomba2.volume;
		jacinaZvuka [21] = lavez.volume;

		if (!Loop01.isPlaying)
			Loop01.Play ();
	}

	public void PlayDupliSkok1(){
		if(!dupliSkok01.isPlaying)
			dupliSkok01.Play();
	}

	public void PlayDupliSkok2(){
		if(!dupliSkok02.isPlaying)
			dupliSkok02.Play();
	}

	public void PlayDoskok(){

		// Stopping first makes a landing that comes during the previous one start the clip again
		// from its beginning.
		doskok.Stop ();

		doskok.Play();
	}

	public void PlayPoison(){

		// Random.Range with ints excludes the upper bound, so the value is 0 to 9. Values 6 to 9
		// play poison (four in ten), and 0 to 5 play bomba2.
		if ( Random.Range ( 0, 10 ) > 5 )
			poison.Play ();
		else
			bomba2.Play ();
	}

	public void PlayFalling(){
		if(!falling.isPlaying)
			falling.Play();
	}
	
	public void PlayCoin01(){

		if(Coin01.isPlaying)
			Coin01.Stop ();

		// The integer range 7 to 14 divided by 10 gives a pitch from 0.7 to 1.4 in steps of 0.1,
		// so repeated coins do not sound identical.
		Coin01.pitch = Random.Range ( 7,15) / 10f;

		Coin01.Play ();

	}

	public void PlayGameOver(){
	
		if (!GameOver.isPlaying) 
			GameOver.Play ();
	
	}
	
	/// <summary>
	/// faza 1 to 3 pick the three break sounds and 4 picks the destroy sound. Any other value plays
	/// nothing, and the FruitDrop source itself is not played here.
	/// </summary>
	public void PlayFruitDrop( int faza ){
	
		if ( faza == 1 && !brakGround1.isPlaying )
			brakGround1.Play ();
	
		if ( faza == 2 && !brakGround2.isPlaying )
			brakGround2.Play ();

		if ( faza == 3 && !brakGround3.isPlaying )
			brakGround3.Play ();

		if ( faza == 4 && !destroyGround.isPlaying )
			destroyGround.Play ();
	}

	public void PlayNewHighScore(){
	
		if(!newHighScore.isPlaying)
			newHighScore.Play ();
	
	}
	
	public void PlayShowPopup(){

		if(!showPopup.isPlaying)
			showPopup.Play ();

	}
	
	public void PlayHidePopup(){
		if(!hidePopup.isPlaying)
			hidePopup.Play ();
	}

	public void PlaySkok(){

		if(Skok.isPlaying)
			Skok.Stop ();

		Skok.Play ();
	}
	
	public void PlayBtnClick(){

		if(BtnClick.isPlaying)
			BtnClick.Stop();

		BtnClick.Play ();
	}

	public void PlayRun1(){
		
		if(run1.isPlaying)
			run1.Stop();

		run1.Play ();
	}

	public void PlayRun2(){
		
		if(run2.isPlaying)
			run2.Stop();

		run2.Play ();
	}

	public void PlayLavez(){
	
		if( lavez.isPlaying )
			lavez.Stop ();

		lavez.Play ();
	
	}

	/// <summary>
	/// Writes back the volume saved by Start or by the last SoundOff, even if sound was already on.
	/// </summary>
	public void SoundOn () {

		bSoundOn = true;
		Loop01.volume = jacinaZvuka [0];
	}

	/// <summary>
	/// The current volume is saved before zeroing so SoundOn restores it; while sound is off
	/// already, nothing changes.
	/// </summary>
	public void SoundOff () {
	
		if (!bSoundOn)
			return;
		bSoundOn = false;

		jacinaZvuka [0] = Loop01.volume;

		Loop01.volume = 0;
	}

	/// <summary>
	/// Unlike FXOff, this has no early return. Every call restores the saved effect volumes and
	/// undoes any volume change made since they were saved.
	/// </summary>
	public void FXOn () {
	
		bFXOn = true;
			
		dupliSkok01.volume = jacinaZvuka [1];
		Coin01.volume = jacinaZvuka [2];
		showPopup.volume = jacinaZvuka [3];
		GameOver.volume = jacinaZvuka [4];
		FruitDrop.volume = jacinaZvuka [5];
		Skok.volume = jacinaZvuka [6];
		BtnClick.volume = jacinaZvuka [7];
		dupliSkok02.volume = jacinaZvuka [8];
		doskok.volume = jacinaZvuka [9];
		poison.volume = jacinaZvuka [10];
		falling.volume = jacinaZvuka [11];
		hidePopup.volume = jacinaZvuka [12];
		brakGround1.volume = jacinaZvuka [13];
		brakGround2.volume = jacinaZvuka [14];
		brakGround3.volume = jacinaZvuka [15];
		destroyGround.volume = jacinaZvuka [16];
		newHighScore.volume = jacinaZvuka [17];
		run1.volume = jacinaZvuka [18];
		run2.volume = jacinaZvuka [19];
		bomba2.volume = jacinaZvuka [20];
		lavez.volume = jacinaZvuka [21];
	}
	
	/// <summary>
	/// Like SoundOff, changes nothing while the effects are off already.
	/// </summary>
	public void FXOff () {
			
		if (!bFXOn)
			return;
		bFXOn = false;

		jacinaZvuka [1]= dupliSkok01.volume;
		jacinaZvuka [2]= Coin01.volume;
		jacinaZvuka [3]= showPopup.volume;
		jacinaZvuka [4]= GameOver.volume;
		jacinaZvuka [5]= FruitDrop.volume;
		jacinaZvuka [6]= Skok.volume;
		jacinaZvuka [7]= BtnClick.volume;
		jacinaZvuka [8]= dupliSkok02.volume;
		jacinaZvuka [9]= doskok.volume;
		jacinaZvuka [10]= poison.volume;
		jacinaZvuka [11]= falling.volume;
		jacinaZvuka [12]= hidePopup.volume;
		jacinaZvuka [13]= brakGround1.volume;
		jacinaZvuka [14]= brakGround2.volume;
		jacinaZvuka [15]= brakGround3.volume;
		jacinaZvuka [16]= destroyGround.volume;
		jacinaZvuka [17]= newHighScore.volume;
		jacinaZvuka [18]= run1.volume;
		jacinaZvuka [19]= run2.volume;
		jacinaZvuka [20]= bomba2.volume;
		jacinaZvuka [21]= lavez.volume;

		// These are zeroed only after the copy above, so the saved values are the real volumes and
		// not zeros.
		dupliSkok01.volume = 0;
		dupliSkok02.volume = 0;
		Coin01.volume = 0;
		showPopup.volume = 0;
		GameOver.volume = 0;
		FruitDrop.volume = 0;
		Skok.volume = 0;
		BtnClick.volume = 0;
		doskok.volume = 0;
		poison.volume = 0;
		falling.volume = 0;
		hidePopup.volume = 0;
		brakGround1.volume = 0;
		brakGround2.volume = 0;
		brakGround3.volume = 0;
		destroyGround.volume = 0;
		newHighScore.volume = 0;
		run1.volume = 0;
		run2.volume = 0;
		bomba2.volume = 0;
		lavez.volume = 0;
	}
}
