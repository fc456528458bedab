/*
 * Runs a drag-and-drop placement puzzle: Start finds pieces "1" to "8", targets "b1" to "b8" and
 * ten particle systems, and stores each piece's starting local position in static fields. When
 * this object's trigger meets a collider named bN while UIDragObject.namaobjectdrag is the
 * matching "N", callback snaps that piece onto the target, disables its dragging, increments
 * counting on ValueTemporary and plays a clip. While nothing is pressed and posaktif is false,
 * Update sends the dragged piece back to its start. Once counting reaches 6, or 8 when hewan is
 * "monyet", the completion effects run a single time.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Plugins;

public class cekdrop : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance of this script shares these references and the last Start to run
	/// sets them.
	/// </summary>
	public static GameObject satu;
	public static GameObject dua;
	public static GameObject tiga;
	public static GameObject empat;
	public static GameObject lima;
	public static GameObject enam;
	public static GameObject tujuh;
	public static GameObject delapan;
	GameObject b1;
	GameObject b2;
	GameObject b3;
	GameObject b4;
	GameObject b5;
	GameObject b6;
	GameObject b7;
	GameObject b8;
	public static GameObject ValueTemporary;
	/// <summary>
	/// Starting local positions captured in Start; cekbenardrop moves a piece back to these.
	/// </summary>
	public static Vector3 possatu;
	public static Vector3 posdua;
	public static Vector3 postiga;
	public static Vector3 posempat;
	public static Vector3 poslima;
	public static Vector3 posenam;
	public static Vector3 postujuh;
	public static Vector3 posdelapan;

	//subring
	GameObject subring11;
	GameObject subring12;
	GameObject subring13;
	GameObject subring14;
	GameObject subring15;
	GameObject subring31;
	GameObject subring32;
	GameObject subring33;
	GameObject subring34;
	GameObject subring35;
	AudioClip berhasil_clip;
	AudioClip benarnempatin_clip;
	AudioClip salah_clip;
	public AudioClip templateClip;
	private GameObject berhasil;
	private GameObject MusicManager;

	/// <summary>
	/// Holds the last target position handed to balikinakuketempat.
	/// </summary>
	public static Vector3 posisiseharusnya;
	/// <summary>
	/// Completion guard: 0 until berhasilnempatinsemua fires from Update, then 1, so it never
	/// repeats.
	/// </summary>
	private int mulai;
	/// <summary>
	/// Set true by benarnempatin after a correct placement; while true, Update skips the
	/// return-to-start check.
	/// </summary>
	public static bool posaktif=false;
	/// <summary>
	/// Becomes true at completion and is what lets OnClick replay templateClip.
	/// </summary>
	bool berhasil_status=false;

	public Transform Ejaan;
	void Start ()
	{
		satu=GameObject.Find("1");
		dua=GameObject.Find("2");
		tiga=GameObject.Find("3");
		empat=GameObject.Find("4");
		lima=GameObject.Find("5");
		enam=GameObject.Find("6");
		tujuh=GameObject.Find("7");
		delapan=GameObject.Find("8");
		b1=GameObject.Find("b1");
		b2=GameObject.Find("b2");
		b3=GameObject.Find("b3");
		b4=GameObject.Find("b4");
		b5=GameObject.Find("b5");
		b6=GameObject.Find("b6");
		b7=GameObject.Find("b7");
		b8=GameObject.Find("b8");
		ValueTemporary=GameObject.Find("ValueTemporary");
		MusicManager=GameObject.Find("MusicManager");
		subring11=GameObject.Find("subring11");
		subring12=GameObject.Find("subring12");
		subring13=GameObject.Find("subring13");
		subring14=GameObject.Find("subring14");
		subring15=GameObject.Find("subring15");
		subring31=GameObject.Find("subring31");
		subring32=GameObject.Find("subring32");
		subring33=GameObject.Find("subring33");
		subring34=GameObject.Find("subring34");
		subring35=GameObject.Find("subring35");
		// Emission starts off; berhasilnempatinsemua turns all ten back on at completion.
		subring11.GetComponent<ParticleSystem>().enableEmission = false;
		subring12.GetComponent<ParticleSystem>().enableEmission = false;
		subring13.GetComponent<ParticleSystem>().enableEmission = false;
		subring14.GetComponent<ParticleSystem>().enableEmission = false;
		subring15.GetComponent<ParticleSystem>().enableEmission = false;
		subring31.GetComponent<ParticleSystem>().enableEmission = false;
		subring32.GetComponent<ParticleSystem>().enableEmission = false;
		subring33.GetComponent<ParticleSystem>().enableEmission = false;
		subring34.GetComponent<ParticleSystem>().enableEmission = false;
		subring35.GetComponent<ParticleSystem>().enableEmission = false;

		possatu=satu.transform.localPosition;
		posdua=dua.transform.localPosition;
		postiga=tiga.transform.localPosition;
		posempat=empat.transform.localPosition;
		poslima=lima.transform.localPosition;
		posenam=enam.transform.localPosition;
		// Pieces 7 and 8 only have their start positions recorded when hewan is "monyet";
		// otherwise postujuh and posdelapan keep whatever value they already held.
		if(ValueTemporary.GetComponent<valuetemporary> ().hewan=="monyet"){
			postujuh=tujuh.transform.localPosition;
			posdelapan=delapan.transform.localPosition;
		}

		berhasil=GameObject.Find("berhasil");
		berhasil_clip=(AudioClip)Resources.Load("music/happykids",typeof(AudioClip));
		benarnempatin_clip=(AudioClip)Resources.Load("music/benarnempatin",typeof(AudioClip));
		salah_clip=(AudioClip)Resources.Load("music/wrong",typeof(AudioClip));
		// The clip path is built from the hewan string, e.g. hewan "monyet" loads "Music/monyet".
		templateClip=(AudioClip)Resources.Load("Music/"+ValueTemporary.GetComponent<valuetemporary> ().hewan,typeof(AudioClip));

		mulai=0;
	}

	void Update ()
	{
		if(mulai==0){
			// Without "monyet" the puzzle completes at six placements; with it, the first test
			// fails and only the count of 8 below completes it.
			if(ValueTemporary.GetComponent<valuetemporary> ().counting==6 && ValueTemporary.GetComponent<valuetemporary> ().hewan!="monyet"){
				mulai+=1;
				berhasilnempatinsemua();
			}
			else if(ValueTemporary.GetComponent<valuetemporary> ().counting==8){
				mulai+=1;
				berhasilnempatinsemua();
			}
		}

		// Runs every frame while no drag is pressed and no placement has set posaktif.
		if(!UIDragObject.mPressed && !posaktif){
			cekbenardrop();
		}
	}

	void OnTriggerEnter(Collider tubruk){
		// Each branch needs both the collider's name and the dragged piece's name to match, so a
		// piece dropped on the wrong target changes nothing here.
		if(tubruk.name=="b1" && UIDragObject.namaobjectdrag=="1"){
			callback(satu,b1.transform.localPosition);
		}
		if(tubruk.name=="b2" && UIDragObject.namaobjectdrag=="2"){
			callback(dua,b2.transform.localPosition);
		}
		if(tubruk.name=="b3" && UIDragObject.namaobjectdrag=="3"){
			callback(tiga,b3.transform.localPosition);
		}
		if(tubruk.name=="b4" && UIDragObject.namaobjectdrag=="4"){
			callback(empat,b4.transform.localPosition);
		}
		if(tubruk.name=="b5" && UIDragObject.namaobjectdrag=="5"){
			callback(lima,b5.transform.localPosition);
		}
		if(tubruk.name=="b6" && UIDragObject.namaobjectdrag=="6"){
			callback(enam,b6.transform.localPosition);
		}
		if(tubruk.name=="b7" && UIDragObject.namaobjectdrag=="7"){
			callback(tujuh,b7.transform.localPosition);
		}
		if(tubruk.name=="b8" && UIDragObject.namaobjectdrag=="8"){
			callback(delapan,b8.transform.localPosition);
		}
	}

	/// <summary>
	/// The piece lands exactly on the target's local position, and disabling its UIDragObject stops
	/// further dragging; each call adds one to counting, which Update compares against 6 or 8.
	/// </summary>
	private void callback(GameObject trans,Vector3 koord){
		trans.GetComponent<UIDragObject>().enabled=false;
		trans.transform.localPosition=koord;
		ValueTemporary.GetComponent<valuetemporary> ().counting+=1;
		benarnempatin();
	}

	/// <summary>
	/// Sets posaktif and clears UIDragObject.mPressed together, which stops Update from calling
	/// cekbenardrop.
	/// </summary>
	private void benarnempatin(){
		berhasil.GetComponent<pengaturanmusik>().ResetAudio();
		berhasil.GetComponent<pengaturanmusik>().PlayMusic(benarnempatin_clip);
		posaktif=true;
		UIDragObject.mPressed=false;
	}
	private void berhasilnempatinsemua(){
		// Tweens Ejaan's world position to (0, -0.8, 0) over 2 seconds.
		HOTween.To (Ejaan,2f,"position", new Vector3(0f,-0.8f,0f) );
		berhasil_status=true;
		Debug.Log("Selamat Berhasil");
		subring11.GetComponent<ParticleSystem>().enableEmission = true;
		subring12.GetComponent<ParticleSystem>().enableEmission = true;
		subring13.GetComponent<ParticleSystem>().enableEmission = true;
		subring14.GetComponent<ParticleSystem>().enableEmission = true;
		subring15.GetComponent<ParticleSystem>().enableEmission = true;
		subring31.GetComponent<ParticleSystem>().enableEmission = true;
		subring32.GetComponent<ParticleSystem>().enableEmission = true;
		subring33.GetComponent<ParticleSystem>().enableEmission = true;
		subring34.GetComponent<ParticleSystem>().enableEmission = true;
		subring35.GetComponent<ParticleSystem>().enableEmission = true;
		// As in benarnempatin, ResetAudio is called before PlayMusic on the same pengaturanmusik
		// component.
		berhasil.GetComponent<pengaturanmusik>().ResetAudio();
		berhasil.GetComponent<pengaturanmusik>().PlayMusic(berhasil_clip);
	}

	/// <summary>
	/// Chooses the piece named by the current drag and pairs it with its target and start
	/// positions; any other name does nothing.
	/// </summary>
	public void cekbenardrop(){
			if(UIDragObject.namaobjectdrag=="1"){
				balikinakuketempat(satu,b1.transform.localPosition,possatu);
			}
			else if(UIDragObject.namaobjectdrag=="2"){
				balikinakuketempat(dua,b2.transform.localPosition,posdua);
			}
			else if(UIDragObject.namaobjectdrag=="3"){
				balikinakuketempat(tiga,b3.transform.localPosition,postiga);
			}
			else if(UIDragObject.namaobjectdrag=="4"){
				balikinakuketempat(empat,b4.transform.localPosition,posempat);
			}
			else if(UIDragObject.namaobjectdrag=="5"){
				balikinakuketempat(lima,b5.transform.localPosition,poslima);
			}
			else if(UIDragObject.namaobjectdrag=="6"){
				balikinakuketempat(enam,b6.transform.localPosition,posenam);
			}
			else if(UIDragObject.namaobjectdrag=="7"){
				balikinakuketempat(tujuh,b7.transform.localPosition,postujuh);
			}
			else if(UIDragObject.namaobjectdrag=="8"){
				balikinakuketempat(delapan,b8.transform.localPosition,posdelapan);
			}
	}

	/// <summary>
	/// Before completion a click does nothing; afterwards every click restarts templateClip on
	/// MusicManager.
	/// </summary>
	private void OnClick(){
		if(berhasil_status){
			MusicManager.GetComponent<pengaturanmusik>().ResetAudio();
			MusicManager.GetComponent<pengaturanmusik>().PlayMusic(templateClip);
		}
	}

	/// <summary>
	/// Moves the piece to posisiawal whenever posisiawal differs from vektor, wherever the piece
	/// currently sits; if the two are equal, the piece is left in place.
	/// </summary>
	public void balikinakuketempat(GameObject gameobject,Vector3 vektor,Vector3 posisiawal){
		posisiseharusnya=vektor;
		if(posisiawal!=posisiseharusnya){
			gameobject.transform.localPosition=posisiawal;
		}

	}

	/// <summary>
	/// Writes the current counting value to the console.
	/// </summary>
	public void kirim(){
		Debug.Log("kirim");
		Debug.Log(ValueTemporary.GetComponent<valuetemporary>().counting);
	}

}
