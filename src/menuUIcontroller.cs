using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the three menu screens: the title, character choice and tutorial. It remembers which
/// level the chosen character opens.
/// </summary>
public class menuUIcontroller : MonoBehaviour {

	private AudioSource audioS;
    public GameObject screen1;
    public GameObject screen2;
    public GameObject screen3;
    private int sceneSelect;
    private string urlLULA ="http://metrics.example/acessos/?personagem=lula";
    private string urlAECIO ="http://metrics.example/acessos/?personagem=aecio";
    private string urlCUNHA ="http://metrics.example/acessos/?personagem=cunha";

	// Use this for initialization
	void Start ()
	{
		// Adiciona o som ao pressionar o botão
		audioS = GetComponent<AudioSource>();

		// Reinicia a variável de vidas
		PlayerPrefs.SetInt ("life", 5);

        // Altera as telas (menu)
        screen1.SetActive(true);
        // Only one of the three screens is active at a time. Every handler below sets all three.
        screen2.SetActive(false);
        screen3.SetActive(false);
    }

    /// <summary>
    /// Sends a character choice to the statistics address and logs the result. A failed request is
    /// only logged and never blocks the menu.
    /// </summary>
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;
        

        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

	// Update is called once per frame
	void Update ()
	{
	}

	// Função para redirecionar para a página de personagens
	public void play()
	{
		screen1.SetActive(false);
		screen2.SetActive(true);
		screen3.SetActive(false);

		// Som ao pressionar o botão
		if(audioS.isPlaying == false){
			audioS.Play();
		}
	}

	// Função para escolher o "Lula"
	public void selectLula()
	{
		screen1.SetActive(false);
		screen2.SetActive(false);
		screen3.SetActive(true);
        // Level mapping: this character opens 2, the one in selectAecnio opens 3, the one in
        // selectCunha opens 1.
        sceneSelect = 2;
        WWW www = new WWW(urlLULA);
        StartCoroutine(WaitForRequest(www));
        // Som ao pressionar o botão
        if (audioS.isPlaying == false){
			audioS.Play();
		}
	}

	// Função para selecionar "Aécio"
	public void selectAecnio()
	{
		screen1.SetActive(false);
		screen2.SetActive(false);
		screen3.SetActive(true);
        sceneSelect = 3;
        WWW www = new WWW(urlAECIO);
        StartCoroutine(WaitForRequest(www));
        // Som ao pressionar o botão
        if (audioS.isPlaying == false){
			audioS.Play();
		}
	}

	// Função para selecionar "cunha"
	public void selectCunha()
	{
		screen1.SetActive(false);
		screen2.SetActive(false);
		screen3.SetActive(true);
        sceneSelect = 1;
        WWW www = new WWW(urlCUNHA);
        StartCoroutine(WaitForRequest(www));
        // Som ao pressionar o botão
        if (audioS.isPlaying == false){
			audioS.Play();
		}
	}

	// Carrega a fase do personagem selecionado
	public void tutorialCheck()
	{
		// sceneSelect stays 0 until a character is picked. With 0, no level loads and only the
		// sound plays.
		if (sceneSelect == 1){
			Application.LoadLevel(1);
		}

		if (sceneSelect == 2){
			Application.LoadLevel(2);
		}

		if (sceneSelect == 3){
			Application.LoadLevel(3);
		}

		// Som ao pressionar o botão
		if (audioS.isPlaying == false){
			audioS.Play();
		}
	}
	// Volta um tela no tutorial
	public void tutorialBack()
	{
		screen1.SetActive(false);
		screen2.SetActive(true);
		screen3.SetActive(false);

		// Som ao pressionar o botão
		if(audioS.isPlaying == false){
			audioS.Play();
		}
	}
	// Volta a tela de selecionar o personagem
	public void characterSlectBack()
	{
		screen1.SetActive(true);
		screen2.SetActive(false);
		screen3.SetActive(false);


		// Som ao pressionar o botão
		if(audioS.isPlaying == false){
			audioS.Play();
		}
	}
}
