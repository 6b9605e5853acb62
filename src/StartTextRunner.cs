/*
 * Types an intro text into a UI field one character at a time with a typing sound, then enables a
 * button that starts the level. Start raises the Animator's isUp flag and launches the typing
 * coroutine, and MoveBackUp lowers that flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

 public class StartTextRunner : MonoBehaviour {

	public string theText;
	public Text textField;
    public Button theStartButton;
	public AudioSource typeSound;
    public float typeDelay = 0.02f;

    void Start () {
        // Turns literal backslash-n pairs into real line breaks, so the line-break pause below can
        // fire.
        theText = theText.Replace("\\n", "\n");
        GetComponent<Animator>().SetBool("isUp", true);
        StartCoroutine (TypeText ());
	}

	IEnumerator TypeText () {
        yield return new WaitForSeconds(2);
		foreach (char letter in theText.ToCharArray()) {
			textField.text += letter;
            typeSound.pitch = 1 + Random.Range(-0.2f, 0.2f);
            if (typeSound.isPlaying == false)
            {
                typeSound.Play();
            }
            float offset = 0;
            // With the default 0.02 s delay, holding the left mouse button shortens each wait to
            // 0.015 s. Otherwise spaces wait 0.04 s and line breaks wait 0.52 s.
            if (Input.GetMouseButton(0))
            {
                offset = -0.005f;
            } else
            {
                if(letter == ' ')
                {
                    offset = 0.02f;
                }
                if (letter == '\n')
                {
                    offset = 0.5f;
                }
            }
            yield return 0;
            yield return new WaitForSeconds (typeDelay + offset);
		} 
        theStartButton.interactable = true;
        theStartButton.onClick.AddListener(() =>
        {
            GameMasterScript._GM.StartLevel();
        });
	}

    public void MoveBackUp()
    {
        GetComponent<Animator>().SetBool("isUp", false);
    }
}
