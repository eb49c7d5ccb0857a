/*
 * Shows an on-screen panel listing every Unity quality level under the current one. Clicking a
 * level's button switches to it, and Quit destroys the panel's GameObject.
 */
using UnityEngine;

public class CGQualitySettings : MonoBehaviour
{
    public CGQualitySettings()
    {
    }

    public static void Show()
    {
        GameObject go = new GameObject("CGQualitySettings");
        go.AddComponent<CGQualitySettings>();
        Debug.Log("Created : " + go.name);
    }

    void OnGUI()
    {
        string [] names = QualitySettings.names;

        GUILayout.BeginVertical();
        GUILayout.Label("Current : " + names[QualitySettings.GetQualityLevel()]);

        for (int i = 0; i < names.Length; i ++)
        {
            if (GUILayout.Button(names[i]))
            {
                // The true argument also applies the level's expensive changes, such as
                // anti-aliasing.
                QualitySettings.SetQualityLevel(i, true);
            }
        }
        if (GUILayout.Button("Quit"))
        {
            Debug.Log("Quitting QualitySettings");
            GameObject.Destroy(gameObject);
        }
        GUILayout.EndVertical();
    }
}
