/*
 * Gates startup on an Android permission. Awake fetches a native helper singleton through JNI and
 * keeps this object across scene loads. Start either shows the request panel or, when permission
 * is already held, loads the "gaming" scene. Agree requests permission then loads the scene,
 * disagree quits, and the other two buttons open notice pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RequestManager : MonoBehaviour
{
    public GameObject requestPanel_go;

    AndroidJavaObject AndroidAppTools;

    private void Awake()
    {
        AndroidAppTools = new AndroidJavaClass("com.velriria.ads.ApplicationTools").CallStatic<AndroidJavaObject>("getInstance");
        DontDestroyOnLoad(transform);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (!CheckPermission())
        {
            requestPanel_go.SetActive(true);
            return;
        }

        requestPanel_go.SetActive(false);
        SceneManager.LoadScene("gaming");
    }

    bool CheckPermission()
    {
        return AndroidAppTools.CallStatic<bool>("CkeckPermission");
    }

    public void OnClickAgree()
    {
        // The scene loads as soon as this call returns, without checking the permission again.
        AndroidAppTools.CallStatic("RequestPermission");
        SceneManager.LoadScene("gaming");
    }

    public void OnClickDisagree()
    {
        Application.Quit();
    }

    public void OnClickPrivacy()
    {
        Application.OpenURL("http://files.cdn-host.example/growth/lucky/lucky-privacy-notice.html");
    }

    public void OnClickProtocol()
    {
        Application.OpenURL("http://files.cdn-host.example/growth/lucky/lucky-service-notice.html");
    }
}
