/*
 * Shares text, optionally with a PNG, through the Android share chooser. Awake copies a .bytes
 * resource to a PNG under persistentDataPath, records that in PlayerPrefs, and registers the
 * instance that ShareImagePath and the screenshot coroutine depend on. SendAppInvite shares that
 * image together with the configured store URL. ShareScreenshotWithText captures the screen, waits
 * for the file to appear and then shares it.
 */
using UnityEngine;

using SelneRa;
using System.Collections;
using System.IO;

public class NativeShare : MonoBehaviour
{
    [Header("File extn should be .bytes"),Space(-10), Header("It should be under Resources(non-bundled) folder")]
    public string _ShareImageName = "ShareImage";

    static NativeShare mInstance = null;
    /// <summary>
    /// Reads mInstance, so a NativeShare must have run Awake first. For example, the name
    /// ShareImage gives persistentDataPath/ShareImage.png.
    /// </summary>
    public static string ShareImagePath { get { return (Application.persistentDataPath + "/" + mInstance._ShareImageName + ".png"); } }

    void Awake ()
    {
        mInstance = this;
        // The copy is redone when the flag is missing or the file was removed. The flag is set
        // even when the resource fails to load, and the next run retries only because the file is
        // still absent.
        if (!PlayerPrefs.HasKey("ShareImageSaved") || !File.Exists(ShareImagePath))
        {
            TextAsset sharableImage = Resources.Load(_ShareImageName) as TextAsset;
            if (sharableImage != null)
            {
                File.WriteAllBytes(ShareImagePath, sharableImage.bytes);
            }
            else
            {
                SelneRa.CGDebug.LogException("Could not load file " + _ShareImageName + ", either the file is missing or the file extn is not .bytes.", CGDebug.Priority.High);
            }
			PlayerPrefs.SetInt("ShareImageSaved", 1);
        }        
    }


    public static void SendAppInvite(string subject, string message)
    {
        Share(message + " " + GameDataConfig.GetString("NativeAppStoreURL", "www.studio.example"), ShareImagePath, subject);
    }

    public static void ShareScreenshotWithText(string text)
    {
        string screenShotName = "screenshot.png";
        string screenShotPath = Application.persistentDataPath + "/" + screenShotName;
        // On device the relative name resolves under persistentDataPath, matching screenShotPath.
        // The engine writes the file after the frame, so the old one goes and the share waits for it.
        File.Delete(screenShotPath);
        Application.CaptureScreenshot(screenShotName);

        mInstance.StartCoroutine(ShareWhenSaved(text, screenShotPath));
    }

    static IEnumerator ShareWhenSaved(string text, string imagePath)
    {
        // Checks once per frame until the captured file exists, then shares it.
        while (!File.Exists(imagePath))
            yield return null;
        Share(text, imagePath);
    }

    public static void Share(string shareText, string imagePath = null, string subject = "")
    {
        // The Android Java calls below only work on a device, so the editor just logs a warning.
        if(Application.isEditor)
        {
            Debug.LogWarning("This feature run on device only.");
            return;
        }

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        // With an image, the file URI goes in EXTRA_STREAM and the MIME type is overwritten from
        // text/plain to image/png, while the text stays in EXTRA_TEXT.
        if (string.IsNullOrEmpty(imagePath) == false)
        {
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
        }

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // The subject is passed as the chooser dialog's title.
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", chooser);
    }
}
