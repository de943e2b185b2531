/*
 * When the scene starts, fades out the shared GUI fader and shows the menu, unless its opacity is
 * already zero.
 */
using UnityEngine;
public class FadeInGUI : MonoBehaviour {
    StandardGUI sGUI;

    // Use this for initialization
    void Start () {
        sGUI = GameObject.Find("GUI").GetComponent<StandardGUI>();
        if (sGUI.currentFaderOpacity != 0) {
            Debug.Log("Calling FadeOut");
            StartCoroutine(sGUI.FadeOut());
            sGUI.ShowMenu();
        }
    }
}
