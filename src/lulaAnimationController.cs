using UnityEngine;

/// <summary>
/// Mirrors the public flags into Animator parameters every frame, and plays the launch sound once.
/// </summary>
public class lulaAnimationController : MonoBehaviour {

	private Animator anim;
	private bool slingOk, selectedOk;
	private AudioSource audioS;

	public AudioClip sling;
	public bool grab;
	public bool fly;
	public bool crash;
	public bool colision;


	// Use this for initialization
	void Start () 
	{
		slingOk = true;
		selectedOk = true;
		audioS = GetComponent<AudioSource> ();
		anim = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () 
	{
		// Som na saida do estilingue
		if (fly == true && audioS.isPlaying == false && slingOk == true){
			// slingOk makes the launch sound play only on the first frame that fly is seen, never
			// again.
			slingOk = false;
			audioS.clip = sling;
			audioS.Play();
		}

		anim.SetBool ("grab", grab);
		anim.SetBool("fly", fly);
		anim.SetBool("crash",crash);
	}
}
