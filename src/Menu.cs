/*
 * Draws a full-screen title menu on each GUI pass: the left button loads the scene at build index
 * 1 and the right one quits, both styled by the public GUIStyles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

    public GUIStyle bg;
    public GUIStyle but1;
    public GUIStyle but2;

    void OnGUI()
    {
        float rw = Screen.width / 16;
        float rh = Screen.height / 9;

        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", bg);


        if (GUI.Button(new Rect(2f*rw, 7*rh, 2*rw, rh), "", but1))
        {
            SceneManager.LoadScene(1);
        }

        if (GUI.Button(new Rect(12f * rw, 7 * rh, 2 * rw, rh), "",but2))
        {
            Application.Quit();
        }
    }

}
